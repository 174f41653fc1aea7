using UnityEngine;

/// <summary>
/// One wheel of a bike: turns its model with the speed, gives the suspension its travel, and lays
/// a skid trail while the wheel spins at the start.
/// </summary>
public class Wheel : MonoBehaviour {

	public CarController car;
	public Transform wheelModel;
	/// <summary>
	/// Trail laid while spinning; none on a wheel that does not drive.
	/// </summary>
	public SkidTrail skidTrailPrefab;
	public float radius = 0.3f;
	/// <summary>
	/// Suspension travel along the rod: it squats under acceleration and lifts under braking.
	/// </summary>
	public float suspensionSpringPos;

	private SkidTrail trail;
	private float lastSpeed;

	void Update() {
		float dt = Time.deltaTime;
		if (dt <= 0f) return;
		wheelModel.Rotate(new Vector3(car.CurrentSpeed / radius * Mathf.Rad2Deg * dt, 0f, 0f));
		suspensionSpringPos = Mathf.Clamp(-(car.CurrentSpeed - lastSpeed) / dt * 0.01f, -0.05f, 0.05f);
		lastSpeed = car.CurrentSpeed;
		if (car.IsSpinning && trail == null && skidTrailPrefab != null) {
			trail = (SkidTrail)Instantiate(skidTrailPrefab, transform.position, transform.rotation);
			trail.transform.parent = transform;
		} else if (!car.IsSpinning && trail != null) {
			// Left behind on the road, the trail fades by itself.
			trail.transform.parent = null;
			trail = null;
		}
	}
}
