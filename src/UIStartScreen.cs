/*
 * Counts down to the race start once shown: each second it updates a text and every semaphore,
 * then tells InGameManager to start the race.
 */
using UnityEngine;

public class UIStartScreen : UI
{
    public UIText txt;
    public SpriteRenderer sr;
    private int counter;

    public Semaphore[] semaphores;

    void Start()
    {
        counter = 4;
        txt.Text = string.Empty+counter;

        VisiblePosition = transform.localPosition;
        HiddenPosition = new Vector3(transform.localPosition.x, (Camera2D.Instance.Screen2D.Height + go2D.Height) / go2D.PPU, transform.localPosition.z);
        Hide(false, 0.25f, 0f, iTween.EaseType.easeOutBack);
    }

    public void Show()
    {
        Show(true, 0.25f, 0f, iTween.EaseType.easeInBack);

        // Ticks every second from now: 4, 3, 2, 1, then START at 0; the tick at -1 clears the
        // text, starts the race and cancels, about 5 s after Show.
        InvokeRepeating("Counter", 0f, 1f);
    }

    void Counter()
    {
        // Each semaphore receives the raw counter, including 0 and -1.
        foreach(Semaphore s in semaphores) s.ShowColor(counter);
        if (counter > 0) 
        {
            txt.Text = string.Empty + counter;
        } else if (counter == 0)
        {
            sr.enabled = false;
            txt.Text = "START";
        } else
        {
            txt.Text = string.Empty;
            InGameManager.Instance.StartRace();
            CancelInvoke();
        }
        counter--;   
    }
}
