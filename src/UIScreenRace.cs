/*
 * Race-type menu with Career and Quick buttons: each click records the race type in DataStorage,
 * hides this screen and opens the map screen for career or the car screen for a quick race.
 */
using UnityEngine;

public class UIScreenRace : UI 
{
    public UIRootMain rootRef;
    public UIButton btnCareer;
    public UIButton btnQuick;

    private bool boolTemp;

    private void Start()
    {
        btnCareer.Click += HandleClick;
        btnCareer.VisiblePosition = btnCareer.transform.localPosition;
        // Career hides off the left edge and Quick off the right, each by its own width.
        btnCareer.HiddenPosition = new Vector3((-btnCareer.go2D.Width) / btnCareer.go2D.PPU, btnCareer.transform.localPosition.y, btnCareer.transform.localPosition.z);
        btnCareer.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);

        btnQuick.Click += HandleClick;
        btnQuick.VisiblePosition = btnQuick.transform.localPosition;
        btnQuick.HiddenPosition = new Vector3((Camera2D.Instance.Screen2D.Width + btnQuick.go2D.Width) / btnQuick.go2D.PPU, btnQuick.transform.localPosition.y, btnQuick.transform.localPosition.z);
        btnQuick.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
    }

    public void Show()
    {
        boolTemp = false;
        rootRef.CurrentScreen(this);

        btnCareer.Show(true, 0.5f, 0, iTween.EaseType.easeInBack);
        btnQuick.Show(true, 0.5f, 0, iTween.EaseType.easeInBack);

        rootRef.barTopRef.CurrentScreenType = UIBarTop.ScreenType.Race;
    }

    public void Hide()
    {
        btnCareer.Hide(true, 0.3f, 0, iTween.EaseType.easeOutBack);
        btnQuick.Hide(true, 0.3f, 0, iTween.EaseType.easeOutBack);
    }

    private void HandleClick(UIButton btn)
    {
        switch (btn.label)
        {
            case "career":
                // The race type is stored before the next screen opens, so the screens that follow
                // can read which mode was picked.
                DataStorage.getInstance().RaceType = DataStorage.EnumRaceType.Career;
                Hide();
                rootRef.sMapRef.Show();
                break;

            case "quick_race":
                DataStorage.getInstance().RaceType = DataStorage.EnumRaceType.Quick;
                Hide();
                // lastScreen is set before Show, so it already holds "quick_race" when the car
                // screen appears.
                rootRef.sCarRef.lastScreen = "quick_race";
                rootRef.sCarRef.Show();
                break;
        }
    }

    private void OnDestroy()
    {
        // Handlers are removed when this object is destroyed, since the buttons hold references to
        // them.
        btnCareer.Click -= HandleClick;
        btnQuick.Click -= HandleClick;
    }
}
