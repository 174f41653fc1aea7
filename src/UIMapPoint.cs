/*
 * A map button that shows a checkpoint's progress. A reached point turns orange, the first level
 * marks light up, and a selected point grows to full size. A click stores its zero-based index and
 * opens the checkpoint screen through the UIScreenMap two levels up.
 */
using UnityEngine;

public class UIMapPoint : UIButton
{
	public SpriteRenderer srContent, srFlag;

	public SpriteRenderer[] srPoints;

	public Color cOrange, cOrange2, cGreen, cGray;

	private SpriteRenderer cSprite, cContent, path;

	private SpriteRenderer[] sLevels = new SpriteRenderer[3];	
	
	private bool _checkpointReached;
	private bool _checkpointSelected;
	
	public int index = -1;
	
	void Start () {
		Click += HandleClick;
	}

	void HandleClick (UIButton btn)
	{
		// UIMap.SetMap makes index one-based, so one is subtracted here. The point must sit two
		// levels below a UIScreenMap.
		DataStorage.getInstance().SelectedCheckpoint = (index - 1);
		
		transform.parent.parent.GetComponent<UIScreenMap>().rootRef.sCheckpointRef.Show();
		transform.parent.parent.GetComponent<UIScreenMap>().Hide();
	}

	public bool CheckpointReached{
		set {
			if(value){
				srContent.color = cOrange2;
				srFlag.color = cOrange;
			}else{
				srContent.color = Color.grey;
				srFlag.color = cGray;
			}

			this._checkpointReached = value;
		}
		get { return this._checkpointReached; }
	}

	public bool CheckpointSelected{
		set {
			if(value){
				// Offset scale 0 is full size and -30 matches the smaller size UIMap gives new
				// points; Init applies the new value.
				go2D.offsetScale = 0;
				go2D.Init();
				
				DataStorage.getInstance().SelectedCheckpoint = DataManager.Instance.GetCheckPointValue(index - 1);	
				
			}else{
				go2D.offsetScale = -30;
				go2D.Init();
			}
			
			this._checkpointSelected = value;
		}
		get { return this._checkpointSelected; }
	}

	public void CheckpointCompletedLevel(int level){
		if(level > 0){
			CheckpointReached = true;
		}else{
			CheckpointReached = false;
		}

		// With level 2 and three marks, the first two turn orange and the third grey. A level
		// above the mark count lights them all.
		for(int i=0; i<srPoints.Length; i++){
			if(i < level){
				srPoints[i].color = cOrange;
			}else{
				srPoints[i].color = cGray;
			}
		}
	}
}
