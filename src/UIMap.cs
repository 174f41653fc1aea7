/*
 * Builds a 3 by 7 grid of map points at start. On each show it colours and unlocks them from saved
 * checkpoint progress and then sets focus. ChangeFocusPoint moves the focused index, marks one
 * point selected, stores it as the selected checkpoint and reports whether it lies within the
 * reached range.
 */
using UnityEngine;

public class UIMap : UI {
	public enum Direction{
		None,Next,Prev
	}

	public UIMapPoint prefabItem;

	private int _cPoint = -1;
	
	public int CurrentPoint { get { return this._cPoint; } }
	
	/// <summary>
	/// Start fills 21 slots, so this must hold at least 21 entries.
	/// </summary>
	private UIMapPoint[] points = new UIMapPoint[DataManager.NUMBER_OF_CHECKPOINTS];
		
	void Start () {
		for(int i=0; i<3; i++)
		{
			for(int j=0; j<7; j++)
			{
				UIMapPoint point = Instantiate(prefabItem) as UIMapPoint;
				point.transform.parent = this.transform;
				points[(i*7) + j] = point;
				point.name = "point_"+((i*7)+j);
				point.go2D.offsetScale = -30;
				// Columns run from x = -36 to 36 in steps of 12, and rows sit at y = 20, 0 and
				// -20. Point 9 (row 1, column 2) sits at (-12, 0).
				point.go2D.offsetPosition = new Vector2(-36+ (12*j),20-(20*i));
				point.go2D.Init();
			}
		}
	}
	
	public void Show(bool withMotion, float duration){
		Show(withMotion, duration, 0, iTween.EaseType.easeInBack);
		SetMap();
	}
	
	void SetMap()
	{
		int value = DataManager.Instance.LastReachedCheckpoint;

		Debug.Log("reach point: "+value);

		for(int i=0; i<points.Length; i++)
		{	
			// index is one-based. A point is clickable when its zero-based position is at most one
			// past the last reached checkpoint, so with 4 reached, points 0 to 5 are open.
			points[i].index = i+1;
			points[i].CheckpointCompletedLevel( DataManager.Instance.GetCheckPointValue(i) );
			points[i].CheckpointSelected = false;
				
			if(value+1 >= i) {
				Debug.Log("i: "+i);
				points[i].collider2D.enabled = true;
			} else {
				points[i].collider2D.enabled = false;
			}
		}

		_cPoint= value;
		ChangeFocusPoint(Direction.None);
	}
	
	public bool ChangeFocusPoint(Direction dir)
	{
		// -1 means no point has focus yet, so focus starts at the first one.
		if(_cPoint == -1) _cPoint= 0;

		int value = DataManager.Instance.LastReachedCheckpoint;

		int result = DataManager.Instance.GetCheckPointValue(_cPoint);
		
		points[_cPoint].CheckpointSelected = false;
		if(dir == Direction.None)
		{
			// A point with result 3 is treated as finished, so focus moves to the following one,
			// unless it is the last point.
			if(result == 3 && _cPoint < points.Length-1){
				_cPoint++;
			}

			points[_cPoint].CheckpointSelected = true;		
		}
		else if(dir == Direction.Next)
		{
			if(_cPoint < points.Length-1){
				_cPoint++;

			}
			points[_cPoint].CheckpointSelected = true;
		}
		else if(dir == Direction.Prev)
		{
			if(_cPoint > 0){
				_cPoint--;
			}
			points[_cPoint].CheckpointSelected = true;
		}
		
		DataStorage.getInstance().SelectedCheckpoint = _cPoint;

		// True only when focus is at or before the last reached checkpoint; the next point, though
		// clickable, gives false.
		if(_cPoint < value+1 ){
			return true;
		}else{
			return false;
		}

	}
}
