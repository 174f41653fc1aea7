using UnityEngine;

public class Suspension : MonoBehaviour {


//Make the connecting rod on the wheel to be attatched to the car for suspension effect, but stay still

	public Wheel wheel;                 // Wheel that suspension should move with.

	private Vector3 originalPosition; // Position that the suspension should return to when there is no movement.

	private void Start() {
		originalPosition = transform.localPosition; //Make it the default position
	}

	private void Update() {
		// The spring value scales the rod's own up axis, and zero puts the rod back at its start
		// position. Wheel must be assigned.
		transform.localPosition = originalPosition + wheel.suspensionSpringPos * transform.up; //Move it up and down but stay still otherwise
	}
}
