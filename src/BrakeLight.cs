/*
 * Shows this object's renderer each frame only while the linked car's brake input is above zero.
 */
using UnityEngine;

public class BrakeLight : MonoBehaviour
{
    public CarController car;

    void Update ()
    {
        renderer.enabled = car.BrakeInput > 0f;
    }
}
