using UnityEngine;

/// <summary>
/// This is an empty behaviour; attaching it changes nothing.
/// </summary>
public class SoundTest : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
