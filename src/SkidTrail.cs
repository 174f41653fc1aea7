using UnityEngine;
using System.Collections;

public class SkidTrail : MonoBehaviour
{
    // Skidmarks to be added to wheels to create trail from skidding cars.
//The persist time variable is the time it lasts for.
//Fade duration is how long it takes to fade away from smooth to invisible.


    [SerializeField] private float persistTime;     // Time before it fades away.
    /// <summary>
    /// A zero or negative fadeDuration skips the fade loop, and the trail is destroyed straight
    /// after persistTime.
    /// </summary>
    [SerializeField] private float fadeDuration;    // Time after persist that it is faded out.

    private float startAlpha; // The starting opacity, set in the material.

    //Setup
    private IEnumerator Start()
    {
        // This polls once a second. Fading starts only after the trail has lost its parent.
        while (true)
        {
            yield return new WaitForSeconds(1); //Wait 1 second

            if (transform.parent == null) //If there is no parent
            {
                // The colour is read once, so alpha scales from it: a start alpha of 0.8 is 0.4
                // halfway through the fade.
                Color startCol = renderer.material.color; //The colour
                yield return new WaitForSeconds(persistTime); //Wait for the time it should persist for before fading

                float t = Time.time; //Store the time now. We then wait until the amount of time it last persists for and it fades, then it eventually destroys
                while (Time.time < t + fadeDuration)
                {
                    float i = Mathf.InverseLerp(t, t + fadeDuration, Time.time); //Change i from 0 to 1 as the time expands between t and (t + fade duration), where we are along it between 0 and 1
                    renderer.material.color = startCol*new Color(1, 1, 1, 1 - i); //Set opacity by changing colour based on i
                    yield return null; //Until its finished fading, wait
                }
                // The loop exits just before i reaches 1, and destruction removes the rest.
                Destroy(gameObject); //Destroy this skidmark
            }
        }
    }
}
