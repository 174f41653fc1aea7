/*
 * Draws one career race option. IsDone switches its text colour, background and collider between
 * an active and a greyed state, and IsSelected stores the option's index.
 */
using UnityEngine;

public class UICareerOption : UI {

	public SpriteRenderer bg;
	public UIText txtLaps;
	public UIText txtRacer;
	public UIText txtReward;
	
	public UIButton btnRef;

	public Color cOrange;

	private bool _isDone;
	private bool _isSelected;
	private int _index = -1;

	public int Index
	{
		set{ this._index = value; }
		get{ return this._index; }
	}

	public bool IsDone
	{
		set{ 
			this._isDone = value;

			txtLaps.TextColor = value?Color.white:Color.black;
			txtRacer.TextColor = value?Color.white:Color.black;
			txtReward.TextColor = value?Color.white:Color.black;

			// A greyed option also loses its collider, so it can't be clicked.
			this.collider2D.enabled = value;
			bg.color = value?cOrange:Color.gray;
		}
		get{ return this._isDone; }
	}

	public bool IsSelected
	{
		set{ 
			this._isSelected = value;
			// Any assignment, true or false, marks the option done and writes its index, so
			// whichever option is assigned last decides SelectedOption.
			this.IsDone = true;

			DataStorage.getInstance().SelectedOption = this._index;
		}
		get{ return this._isSelected; }
	}
}
