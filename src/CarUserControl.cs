using UnityEngine;

[RequireComponent(typeof (CarController))]
public class CarUserControl : MonoBehaviour
{
    private CarController car; // the car controller we want to use

    private bool isBraking = false;

    /// <summary>
    /// Once called, braking stays on for the rest of this component's life.
    /// </summary>
    public void brake()
    {
        isBraking = true;
    }

    private void Awake()
    {
        // get the car controller
        car = GetComponent<CarController>();
    }

    private void FixedUpdate()
    {
        // pass the input to the car!
        float h = CrossPlatformInput.GetAxis("Horizontal");

        float v = 1;
        // Reverse throttle brakes until speed drops below 2, then throttle is held at zero so the
        // car doesn't drive backwards.
        if (isBraking)
        {
            if (car.CurrentSpeed >= 2)
            {
                v = -1;
                
            }
            else
            {
                v = 0;
            }
        }
        car.Move(h, v);
    }



}
