/*
 * Component with an empty constructor and no behaviour.
 */
using UnityEngine;

public class RestoreTransaction : MonoBehaviour {

	public RestoreTransaction () {
		
	}
	

}
