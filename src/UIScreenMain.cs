/*
 * Main menu screen whose buttons either switch to the race screen within this scene or fade out
 * sound and picture and load the Garage or Showroom scene 1.5 seconds later.
 */
using UnityEngine;

public class UIScreenMain : UI
{
    public UIRootMain rootRef;
    public UIButton[] btnsRef;
    public UIText txtWarning;

    /// <summary>
    /// Scene chosen by the last click, held until the delayed ILoadScene call reads it.
    /// </summary>
    private string sceneName;

	private void Start()
	{
        // Every button in btnsRef goes to the same handler, which branches on the button's label;
        // OnDestroy removes them again.
        for (int i = 0; i < btnsRef.Length; i++) btnsRef[i].Click += HandleClick;

        VisiblePosition = transform.localPosition;
		HiddenPosition = new Vector3(-go2D.Width / 2 / go2D.PPU, transform.localPosition.y, transform.localPosition.z);
		Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
	}

    public void Show()
    {
		Show (true, 0.5f, 0, iTween.EaseType.easeInBack);
        rootRef.CurrentScreen(this);

        rootRef.barTopRef.CurrentScreenType = UIBarTop.ScreenType.Main;

        rootRef.barButtomRef.btnBiker.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
    }

    public void Hide()
    {
        Hide(true, 0.3f, 0, iTween.EaseType.easeOutBack);

        rootRef.barButtomRef.btnBiker.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
    }

	private void HandleClick(UIButton btn)
	{
		switch(btn.label)
		{
			case "race": 
                Hide();
                rootRef.sRaceRef.Show();
                txtWarning.Text = string.Empty;
                break;

			case "garage": 
                // The garage opens only when the car list is not empty; otherwise a warning is
                // shown and this screen stays.
                if (!DataManager.Instance.CarListIsEmpty())
                {
                    sceneName = "Garage";
                    Hide();
                    SoundManager.Instance.FadeOut();
                    FadeScreen.Instance.FadeIn();
                    // Invoke calls the method by name after 1.5 seconds, giving the fades time to
                    // run before the scene loads.
                    Invoke("ILoadScene", 1.5f);
                }
                else
                {
                    txtWarning.Text = Messages.Instance.main_NO_CARS;
                }
                break;

			case "showroom": 
                sceneName = "Showroom";
                Hide();
                txtWarning.Text = string.Empty;
                SoundManager.Instance.FadeOut();
                FadeScreen.Instance.FadeIn();
                Invoke("ILoadScene", 1.5f);
                break;
		}
	}

    private void ILoadScene()
    {
        DataStorage.getInstance().LoadScene(sceneName);
    }

    private void OnDestroy()
    {
        for (int i = 0; i < btnsRef.Length; i++) btnsRef[i].Click -= HandleClick;
    }
}
