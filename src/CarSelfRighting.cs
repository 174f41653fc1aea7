using UnityEngine;

public class CarSelfRighting : MonoBehaviour
{
    // This script moves the car to an upright position if it is at rest but not within a useful orientation.
    // e.g. if it has landed upside down after a jump or crash.

    private float lastOkTime = 0; // The last time that the car was in a position where it wasn't upside down.

    [SerializeField] private float waitTime = 3;        // Length of time the car can be upside down before being corrected.
    [SerializeField] private float velocityThreshold = 1;      // Speed above which the car counts as moving and is left alone.

    private void Update()
    {
        // Being upright or moving faster than the threshold resets the timer, so a car is only
        // righted after waitTime seconds of being both tipped over and slow.
        if (transform.up.y > 0 || this.GetComponent<Rigidbody>().velocity.magnitude > velocityThreshold) //If the car's y vector is pointing up or it's moving around
            lastOkTime = Time.time;

        if (Time.time > lastOkTime + waitTime) //If the point in time when it was last up is more than the wait time, right the car
            RightCar();
    }


    private void RightCar()
    {
        // This function is run once the car has been upside down for longer than the wait time.
        // It centres the car on it's wheels.
        transform.position += Vector3.up; //Move it up
        // The car is lifted one unit before this; the heading is kept and roll is reset to world
        // up, which makes the next Update reset the timer.
        transform.rotation = Quaternion.LookRotation(transform.forward); //Rotate it such that its forward local vector is in the same place as its standard forward vector
    }
}
