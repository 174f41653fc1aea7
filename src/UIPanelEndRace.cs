/*
 * Shows the end-of-race result and sends the player back to the race or to the main scene. Show
 * picks title, colour and reward by winner: a player win shows the reward held by InGameManager,
 * and any other winner shows zero. Both buttons share one handler that fades the screen over one
 * second and loads the target scene from an Invoke with the same one-second delay.
 */
using System;
using UnityEngine;

public class UIPanelEndRace : UI
{
    public UIButton btnRestart;
    public UIButton btnFinish;
    public UIText title;
    public UIText valTime;
    public UIText valRewardDollars;
    public UIText valRewardCredits;

    void Start()
    {
        btnRestart.Click += HandleClick;
        btnFinish.Click += HandleClick;

        VisiblePosition = transform.localPosition;
        HiddenPosition = new Vector3(transform.localPosition.x, (Camera2D.Instance.Screen2D.Height + go2D.Height) / go2D.PPU, transform.localPosition.z);
        Hide(false, 0.25f, 0f, iTween.EaseType.easeOutBack);
    }

    public void Show(InGameManager.Winner winner)
    {
        Show(true, 0.25f, 0f, iTween.EaseType.easeInBack);
        if (winner == InGameManager.Winner.Player)
        {
            title.Text = "YOU  WON";
            title.TextColor = new Color(0.043f, 0.56f, 0.39f, 1f);
            
            valRewardDollars.Text = string.Empty + InGameManager.Instance.Reward.dollars + " $"; 
            valRewardCredits.Text = string.Empty + InGameManager.Instance.Reward.racePoints + " RP"; 
        }
        else
        {
            title.Text = "YOU  LOSE";
            title.TextColor = new Color(0.54f, 0.133f, 0.039f, 1f);
            
            valRewardDollars.Text = string.Empty + 0 + " $";
            valRewardCredits.Text = string.Empty + 0 + " RP";
        }
        // InvariantCulture keeps the decimal separator a period, which the IndexOf calls below
        // rely on. Appending ".0" to a whole number lets Substring take two characters without
        // running past the end.
        string timeText = InGameManager.Instance.TimeRacePlayer.ToString(System.Globalization.CultureInfo.InvariantCulture);
        if (timeText.IndexOf(".") < 0) timeText += ".0";
        // Takes the point plus one digit. Example: 75.36 gives ".3", 75 seconds gives 1 minute 15
        // seconds, shown as "1:15:.3 min"; 65.36 shows as "1:05:.3 min".
        string strDecimals = timeText.Substring(timeText.IndexOf("."), 2);
        // Whole seconds before the point are split into minutes and remaining seconds; digits
        // after the first decimal are dropped.
        int seconds = int.Parse(timeText.Substring(0, timeText.IndexOf("."))) % 60;
        int minutes = int.Parse(timeText.Substring(0, timeText.IndexOf("."))) / 60;
        
        valTime.Text = minutes + ":" + seconds.ToString("00") + ":" + strDecimals + " min";
    }

    void HandleClick(UIButton btn)
    {
        // The time scale returns to 1 first because Invoke counts scaled time and would never fire
        // with a time scale of 0.
        Time.timeScale = 1f;
        switch (btn.label)
        {
            case "restart":
                FadeScreen.Instance.FadeIn(1f);
                Invoke("ILoadRestart", 1f);
                break;
            case "finish":
                FadeScreen.Instance.FadeIn(1f);
                Invoke("ILoadSceneMain", 1f);
                break;
        }
    }

    void ILoadRestart()
    {
        // Reloads the scene that is currently loaded, by its name.
        DataStorage.getInstance().LoadScene(Application.loadedLevelName);
    }

    void ILoadSceneMain()
    {
        DataStorage.getInstance().LoadScene("Main");
    }

    void OnDestroy()
    {
        btnRestart.Click -= HandleClick;
        btnFinish.Click -= HandleClick;
    }
}
