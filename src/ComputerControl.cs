using UnityEngine;
using System.Collections;

public class ComputerControl : MonoBehaviour
{
    public enum Difficulty { EASY, MEDIUM, HARD };

    public Difficulty difficulty; // level of difficulty

    private CarController car; // the car controller we want to use

    private bool isBraking = false;

    private void Awake()
    {
        // get the car controller
        car = GetComponent<CarController>();
        // Gear changes for this car come only through these shift events.
        car.ShiftEvent += HandleShiftEvent;
    }

    public void brake()
    {
        Debug.Log("Computer brake!");

        isBraking = true;
        
    }

    private void FixedUpdate()
    {
        // pass the input to the car!
        float h = CrossPlatformInput.GetAxis("Horizontal");

        float v = 1;
        if (isBraking)
        {
            // Unlike the player's car, braking here reverses throttle at any speed.
            v = -1;
        }
        
        car.Move(h, v);

    }

    /// <summary>
    /// handle car reaction to new gear from gear-shift object
    /// </summary>
    /// <param name="type"></param>
    private void HandleShiftEvent(CarController.ShiftType type)
    {
        Randomizer rand = new Randomizer(1, 100);

        switch (difficulty)
        {
            // Only UP events are acted on at every level, so down-shift events change nothing.
            // A new UP cancels a shift still waiting, so one event raises the gear once.
            case Difficulty.EASY:

                if (type == CarController.ShiftType.UP)
                {
                    // One draw decides the delay: under 30 waits 3 s, 30 to 79 waits 2.5 s, and
                    // the rest wait 2 s. lastNumber rereads the same draw.
                    if (rand.getRandom() < 30)
                    {
                        StopAllCoroutines();
                        StartCoroutine(doShift(3, 1));
                    }
                    else if ( rand.lastNumber >= 30 && rand.lastNumber < 80)
                    {
                        StopAllCoroutines();
                        StartCoroutine(doShift(2.5f, 1));
                    }
                    else
                    {
                        StopAllCoroutines();
                        StartCoroutine(doShift(2, 1));
                    }

                    
                }

                break;

            case Difficulty.MEDIUM:

                if (type == CarController.ShiftType.UP)
                {
                    StopAllCoroutines();
                    StartCoroutine(doShift(1.5f, 1));
                }

                break;

            case Difficulty.HARD:

                if (type == CarController.ShiftType.UP)
                {
                    StopAllCoroutines();
                    StartCoroutine(doShift(0.1f, 1));
                }
                
                break;
        }
    }

    /// <summary>
    /// gear-shift after delay
    /// </summary>
    /// <param name="delay">delay to shift</param>
    /// <param name="direction">up to down</param>
    /// <returns></returns>
    IEnumerator doShift(float delay, int direction)
    {
        // Hard only: the check runs before the delay, so each shift from gear 3 towards 4 raises
        // MaxSpeed by one, even when later shifts repeat it.
        if (difficulty == Difficulty.HARD)
        {
            if (car.GearNum + direction == 4)
            {
                car.MaxSpeed++;
            }
        }

        yield return new WaitForSeconds(delay);
        
        if( gameObject.GetComponent<ComputerControl>() != null)
        {
            Debug.Log("DO SHIFT TO: " + (car.GearNum + direction) + " FROM: " + car.GearNum);
        }

        // Gears stay within 0 to 4. A down-shift from 0 or an up-shift from 4 becomes a zero step,
        // so gear 4 plus 1 stays 4.
        if (direction == -1)
        {
            if (car.GearNum == 0)
            {
                direction = 0;
            }
        }
        else
        {
            if (car.GearNum == 4)
            {
                direction = 0;
            }
        }

        car.GearNum += direction;

        
    }
}
