/*
 * Fades the screen to black: Awake makes the sprite a transparent black, and FadeIn starts a
 * coroutine that raises the alpha each frame until the given seconds have passed.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen sprite that fades from clear to black before a scene change.
/// </summary>
public class FadeScreen : MonoBehaviour
{
    public static FadeScreen Instance;

    private SpriteRenderer sr;

    #region ENGINE
    void Awake()
    {
        Instance = this;
        sr = GetComponent<SpriteRenderer>();
        sr.color = new Color(0f, 0f, 0f, 0f);
    }
    #endregion
    #region METODOS
    public void FadeIn()
    {
        FadeIn(1f);
    }

    public void FadeIn(float seconds)
    {
        StartCoroutine(IFade(seconds));
    }
    #endregion
    #region METODOS_AUXILIARES
    private IEnumerator IFade(float seconds)
    {
        float start = Time.time;
        while (Time.time < start + seconds)
        {
            // Alpha is the share of the time elapsed: with 2 seconds, 0.5 s in gives 0.25.
            sr.color = new Color(0f, 0f, 0f, Mathf.InverseLerp(start, start + seconds, Time.time));
            yield return null;
        }
        // The last frame may stop short of alpha 1, so full black is set here; zero seconds skips
        // the loop.
        sr.color = Color.black;
    }
    #endregion
}
