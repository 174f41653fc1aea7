using UnityEngine;

public class Mudguard : MonoBehaviour
{
    // This script should be attached to each mudguard, with the wheel referrenced below.
    // It sets the mudguards in the right position at the wheels, accounting for steer and suspension.

    public Wheel wheel;

    private Quaternion originalRotation;        // The local rotation at the start of the scene.
    private Vector3 offset;                     // The local offset at the start of the scene

    private void Start()
    {
        originalRotation = transform.localRotation; // Gets the local rotation of itself
        // The offset is taken once, in the car's frame, and Update turns it with the car. Because
        // of that, wheel must be assigned before Start.
        offset = Quaternion.Inverse(wheel.car.transform.rotation) * (transform.position - wheel.wheelModel.transform.position); // Sets the offset variable to the distance between itself and the wheel's model
    }

    private void Update()
    {
        // Set the local rotation of the body to the normal rotation of the mudguard, and then change it to match the steer of the wheel
        transform.localRotation = originalRotation * Quaternion.Euler(0, wheel.car.CurrentSteerAngle, 0);

        //Set the position to be the same as the position of the wheel's model + its offset
        transform.position = wheel.wheelModel.transform.position + wheel.car.transform.rotation * offset;
    }
}
