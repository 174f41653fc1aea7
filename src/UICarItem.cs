/*
 * A button that carries an integer index set by its owner.
 */
using UnityEngine;

public class UICarItem : UIButton {
	
	private int _index;
	public int Index {
		get { return _index; }
		set { _index = value; }
	}
}
