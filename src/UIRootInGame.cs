/*
 * Coordinates the in-race interface across one race. Start parks the exit and nitro buttons off
 * screen and subscribes to InGameManager's camera and race-end events. After 0.1 s it shows the
 * difficulty panel. When the camera animation completes, Show brings in the race interface and
 * starts the countdown. When the race ends, the end panel gets the winner and the race interface
 * is hidden. Exit fades the sound and the screen for one second, then loads the main scene.
 */
using UnityEngine;
using System.Collections;

public class UIRootInGame : MonoBehaviour
{
    public UICarboard carboardRef;
    public UITopBarRace topBarRaceRef;
    public UIStartScreen startScreenRef;
    public UIPanelEndRace panelEndRaceRef;
    public UIPanelDifficulty panelDifficultyRef;
    public UIButton btnSwitchCamRef;
    public UIButton btnExitRef;
    public UIClockNitro btnNitro;

    IEnumerator Start()
    {
        btnExitRef.VisiblePosition = btnExitRef.transform.localPosition;
        // Hidden x is the screen width plus the button width, converted by the button's PPU, with
        // y and z kept.
        btnExitRef.HiddenPosition = 
                new Vector3((Camera2D.Instance.Screen2D.Width + btnExitRef.go2D.Width)/btnExitRef.go2D.PPU, 
                            btnExitRef.transform.localPosition.y, 
                            btnExitRef.transform.localPosition.z);
        btnExitRef.Hide(false, 0.25f, 0f, iTween.EaseType.easeOutBack);

        btnNitro.VisiblePosition = btnNitro.transform.localPosition;
        // The nitro button hides at an x of minus its width divided by 100.
        btnNitro.HiddenPosition = new Vector3(-btnNitro.go2D.Width/100f, 
                                              btnNitro.transform.localPosition.y, 
                                              btnNitro.transform.localPosition.z);
        btnNitro.Hide(false, 0.25f, 0f, iTween.EaseType.easeOutBack);

        InGameManager.Instance.EventAnimCamComplete += HandleAnimCamComplete;
        InGameManager.Instance.EventEndingRace += HandleEndingRace;
        btnExitRef.Click += HandleClick;
        btnSwitchCamRef.Click += HandleClick;

        // UIPanelDifficulty's own Start sets its positions and calls Hide. Waiting lets that run
        // first, so it cannot undo this Show.
        yield return new WaitForSeconds(.1f);
        panelDifficultyRef.Show(true, 0.25f, 0f, iTween.EaseType.easeInBack);
    }

    void HandleClick (UIButton btn)
    {
        switch (btn.label)
        {
            case "switch":
                // Flips the sign of the camera's position value, so a second click restores the
                // first setting; HideBuildings is called on each switch.
                CarCamera.Instance.position *= -1;
                InGameManager.Instance.HideBuildings();
                break;
            case "exit":
                SoundManager.Instance.FadeOut();
                FadeScreen.Instance.FadeIn(1f);
                Invoke("FadeComplete", 1f);
                break;
        }
    }
    void HandleEndingRace (InGameManager.Winner winner)
    {        
        panelEndRaceRef.Show(winner);
        Hide();
    }

    void HandleAnimCamComplete ()
    {
        Show();
    }

    public void Show()
    {
        btnExitRef.Show(true, 0.5f, 0f, iTween.EaseType.easeInBack);

        carboardRef.Show(true, 0.5f, 0f, iTween.EaseType.easeOutSine);
        topBarRaceRef.Show(true, 0.5f, 0f, iTween.EaseType.easeOutSine);

        startScreenRef.Show();
        
        btnNitro.Show(true, 0.25f, 0f, iTween.EaseType.easeInBack);
    }

    public void Hide()
    {
        carboardRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        topBarRaceRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        startScreenRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        btnExitRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        btnNitro.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
    }

    void FadeComplete ()
    {
        DataStorage.getInstance().LoadScene("Main");
    }

    void OnDestroy()
    {
        InGameManager.Instance.EventAnimCamComplete -= HandleAnimCamComplete;
        InGameManager.Instance.EventEndingRace -= HandleEndingRace;
    }

}
