/*
 * Runs the main menu's bottom bar. The Facebook, Google and biker buttons share one click handler
 * that switches on each button's label. A wallet text is refreshed from DataManager's wallet
 * event, and a warning line carries timed reward and ad messages. Start attaches every
 * subscription and OnDestroy removes the same six, so the two must change together. Start stores a
 * visible and a hidden position for the bar and for the biker button before their first Hide call.
 * Show slides the bar back in and redraws the wallet directly rather than waiting for a wallet
 * event.
 */
using System;
using UnityEngine;

public class UIBarBottom : UI
{
    public UIRootMain rootRef;
    public UIButton btnBiker;
    public UIButton btnFB;
    public UIButton btnGGS;
    public UIText txtWarning;
    public UIText txtWallet;

	void Start ()
    {
        btnFB.Click += HandleClick;
        btnBiker.Click += HandleClick;
        btnGGS.Click += HandleClick;
        btnFB.Active = DataManager.Instance.canShowFacebook();
        // The Google button stays inactive until GGSHelper raises InitEvent; HandleInitEvent then
        // enables it whatever status it receives.
        btnGGS.Active = false;

        btnBiker.VisiblePosition = btnBiker.transform.localPosition;
        // Hidden x is minus half the screen width divided by 100, with y and z kept, so only the
        // horizontal position changes.
        btnBiker.HiddenPosition = new Vector3(-Camera2D.Instance.Screen2D.Width/100f/2f, 
                                              btnBiker.transform.localPosition.y, 
                                              btnBiker.transform.localPosition.z);
        btnBiker.Hide(false, 0.25f, 0f, iTween.EaseType.easeOutBack);

        // The handler is attached before Init is called, so it is already in place should Init
        // raise the event straight away.
        GGSHelper.getInstance().InitEvent += HandleInitEvent;
        GGSHelper.getInstance().Init();
        DataManager.Instance.EventChangedWallet += HandleEventChangedWallet;
        AdSystem.Instance.AdEvent += HandleAdEvent;

        int days = DataManager.Instance.getCurrentDay();
        // A positive day count fills the dollars and the day count into the daily reward message;
        // zero or less leaves the warning untouched.
        if (days > 0)
        {
            txtWarning.Text = Messages.Instance.main_DAILY_REAWARD
                .Replace("~$$$~", DataManager.Instance.LoggingReward.dollars.ToString())
                .Replace("~ddd~",  days.ToString());
            // IHideWarning empties the field after 3 seconds whatever text it holds by then, so a
            // later message written within that window is cleared early.
            Invoke("IHideWarning", 3f);
        }

        VisiblePosition = transform.localPosition;
        // Hidden position is one bar-height lower, with go2D.Height divided by go2D.PPU giving
        // that height in world units.
        HiddenPosition = transform.localPosition + new Vector3(0f, -go2D.Height/go2D.PPU, 0f);
        Hide(false, 0.25f, 0f, iTween.EaseType.easeOutBack);
    }

    public void Show()
    {
        Show(true, 0.5f, 0f, iTween.EaseType.easeInBack);
        HandleEventChangedWallet(DataManager.Instance.MyWallet);
    }

    void HandleEventChangedWallet(DataManager.Currencies wallet)
    {
        txtWallet.Text = Messages.Instance.main_WALLET
            .Replace("~$$$~", wallet.dollars.ToString())
            .Replace("~xxx~", wallet.racePoints.ToString());
    }

    void HandleInitEvent(bool status)
    {
        // Status true tints the sprite red and false tints it white; in both cases the button
        // becomes clickable.
        if (status)
            btnGGS.GetComponent<SpriteRenderer>().color = Color.red;
        else
            btnGGS.GetComponent<SpriteRenderer>().color = Color.white;
        btnGGS.Active = true;
    }

    void HandleClick(UIButton btn)
    {
        switch (btn.label)
        {
            case "facebook":
                // The race-point bonus is added only while CheckFB is false, but openedFacebook
                // runs and the page opens on every click.
                if (!DataManager.Instance.CheckFB)
                {
                    DataManager.Instance.MyRP += DataStorage.getInstance().CONST_RP_FACEBOOK_LIKE;
                    txtWarning.Text = Messages.Instance.main_FACEBOOK_REAWARD.Replace("~xxx~", 
                        DataStorage.getInstance().CONST_RP_FACEBOOK_LIKE.ToString());
                    Invoke("IHideWarning", 3f);
                }
                DataManager.Instance.openedFacebook();
                Application.OpenURL(DataStorage.getInstance().URL_FACEBOOK);
                break;
            case "google":
                // Toggles the Google session: logs in when isLoggedIn is false, otherwise logs
                // out.
                if (!GGSHelper.getInstance().isLoggedIn()) GGSHelper.getInstance().logIn();
                else GGSHelper.getInstance().logout();
                break;
            case "biker":
                // Shows the biker screen and hides the main screen, then slides out the top bar
                // and this bar.
                rootRef.sBikerRef.Show();
                rootRef.sMainRef.Hide();
                rootRef.barTopRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
                Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
                break;
        }
    }

    void HandleAdEvent (AdSystem.AdEventType type)
    {
        switch (type)
        {
            // NO_VIDEOS sets the warning with no timed clear. FINISHED shows the reward message
            // and adds CONST_RP_WATCH_VIDEO_ADD to MyRP. Any other event type is ignored.
            case AdSystem.AdEventType.NO_VIDEOS:
                txtWarning.Text = Messages.Instance.main_NO_ADS_VIDEO;
                break;
            case AdSystem.AdEventType.FINISHED:
                txtWarning.Text = Messages.Instance.main_VIDEO_ADD_REWARD.Replace("~xxx~", DataStorage.getInstance().CONST_RP_WATCH_VIDEO_ADD.ToString());
                DataManager.Instance.MyRP += DataStorage.getInstance().CONST_RP_WATCH_VIDEO_ADD;
                break;
        }
    }

    void IExit()
    {
        Application.Quit();
    }

    void OnDestroy()
    {
        btnFB.Click -= HandleClick;
        btnBiker.Click -= HandleClick;
        btnGGS.Click -= HandleClick;
        AdSystem.Instance.AdEvent -= HandleAdEvent;
        DataManager.Instance.EventChangedWallet -= HandleEventChangedWallet;
        GGSHelper.getInstance().InitEvent -= HandleInitEvent;
    }

    void IHideWarning()
    {
        txtWarning.Text = string.Empty;
    }
}
