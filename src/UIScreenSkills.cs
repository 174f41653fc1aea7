/*
 * Runs the showroom's car screen: a button row plus the skills and money panels, with clicks
 * dispatched by label. btnsRef[1] is the buy/sell button and btnsRef[2] and btnsRef[3] are the
 * previous and next arrows. Changing car hides the money panel and restarts three coroutines,
 * started by name, that re-animate the arrows, the skills panel and the buy/sell button for the
 * new car. Back or Escape set isLeaving, hide everything and load the Main scene after a
 * one-second fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIScreenSkills : UI
{
    public UIRootShowroom rootRef;
    public UIPanelSkills panelSkillsRef;
    public UIPanelMoney panelMoneyRef;
    public UIButton[] btnsRef;

    /// <summary>
    /// Whether the selected car is owned, set on Show and on each car change and read by
    /// IBuyVSSell.
    /// </summary>
    private bool wasPurchased;

    private bool isLeaving;

	void Start()
	{
        // Button 0 hides 150 units further past the left edge than its width alone; buttons 1 and
        // 3 hide past the right edge and button 2 past the left.
        btnsRef[0].HiddenPosition = new Vector3((-btnsRef[0].go2D.Width - 150) / btnsRef[0].go2D.PPU, btnsRef[0].transform.localPosition.y, btnsRef[0].transform.localPosition.z);

        btnsRef[1].HiddenPosition = new Vector3((Camera2D.Instance.Screen2D.Width + btnsRef[1].go2D.Width) / btnsRef[1].go2D.PPU, btnsRef[1].transform.localPosition.y, btnsRef[1].transform.localPosition.z);

        btnsRef[2].HiddenPosition = new Vector3(-btnsRef[2].go2D.Width / btnsRef[2].go2D.PPU, btnsRef[2].transform.localPosition.y, btnsRef[2].transform.localPosition.z);

        btnsRef[3].HiddenPosition = new Vector3((Camera2D.Instance.Screen2D.Width + btnsRef[3].go2D.Width) / btnsRef[3].go2D.PPU, btnsRef[3].transform.localPosition.y, btnsRef[3].transform.localPosition.z);

        // The loop is fixed at four, so btnsRef needs at least four entries, while OnDestroy walks
        // the whole array.
        for (int i = 0; i < 4; i++)
        {
            btnsRef[i].VisiblePosition = btnsRef[i].transform.localPosition;
            btnsRef[i].Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
            btnsRef[i].Click += HandleClick;
        }
    }

    private void HandleClick(UIButton btn)
    {
        switch (btn.label)
        {
            case "back":
                isLeaving = true;
                Hide();
                panelMoneyRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
                SoundManager.Instance.FadeOut();
                FadeScreen.Instance.FadeIn(1f);
                StartCoroutine("ILoadMain");
                break;

            case "buy":
                // Buy and sell both open the money panel, which picks the deal itself from whether
                // the current car is owned.
                panelMoneyRef.Show();
                break;

            case "sell":
                panelMoneyRef.Show();
                break;

            case "left":

                panelMoneyRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);

                // The money panel leaves first because its prices belong to the car being left;
                // ChangeSelectedCar's result tells IBuyVSSell which label to show.
                wasPurchased = CarManager.Instance.ChangeSelectedCar(CarManager.Direction.Prev, -1);
                StartCoroutine("IShowArrows");
                StartCoroutine("ISkills");
                StartCoroutine("IBuyVSSell");
                break;

            case "right":

                panelMoneyRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);

                wasPurchased = CarManager.Instance.ChangeSelectedCar(CarManager.Direction.Next, -1);
                StartCoroutine("IShowArrows");
                StartCoroutine("ISkills");
                StartCoroutine("IBuyVSSell");
                break;
        }
    }

    public void Show()
    {
        // wasPurchased comes straight from the current car here, since Show runs without a car
        // change.
        wasPurchased = CarManager.Instance.CurrentCar.IsAcquired;
        StartCoroutine("IShowArrows");
        StartCoroutine("ISkills");
        StartCoroutine("IBuyVSSell");

        // Only this button is shown directly; the coroutines show the other buttons and the skills
        // panel after their delays.
        btnsRef[0].Show(true, 0.5f, 0, iTween.EaseType.easeInBack);
    }

    void LateUpdate()
    {
        // isLeaving makes Escape or back trigger the exit only once, so repeated presses do not
        // start several loads.
        if (Input.GetKeyDown(KeyCode.Escape) && !isLeaving)
        {
            isLeaving = true;
            Hide();
            panelMoneyRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
            StartCoroutine("ILoadMain");
        }
    }

    private IEnumerator ILoadMain()
    {
        SoundManager.Instance.FadeOut();
        FadeScreen.Instance.FadeIn(1f);
        // The one-second wait matches the FadeIn(1f) duration, so the scene loads once the screen
        // has faded.
        yield return new WaitForSeconds(1);
        DataStorage.getInstance().LoadScene("Main");
    }

    private IEnumerator ISkills()
    {
        if (panelSkillsRef.Active)
        {
            panelSkillsRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        }
        
        yield return new WaitForSeconds(0.5f);
        
        panelSkillsRef.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
    }
    
    private IEnumerator IShowArrows()
    {
        btnsRef[2].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        btnsRef[3].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        
        yield return new WaitForSeconds(1);
        
        // Same end-of-list rule as the showroom root: index 0 hides the previous arrow, the last
        // index hides next, and any other index shows both.
        if (CarManager.Instance.CurrentCarIndex == 0)
        {
            btnsRef[2].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
            btnsRef[3].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
        }
        else if (CarManager.Instance.CurrentCarIndex == CarManager.Instance.cars.Length - 1)
        {
            btnsRef[2].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
            btnsRef[3].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        }
        else
        {
            btnsRef[2].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
            btnsRef[3].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
        }
    }
    
    private IEnumerator IBuyVSSell()
    {
        if (btnsRef[1].Active)
        {
            btnsRef[1].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        }

        // The label changes only after the one-second wait, so the button slides out still showing
        // the old deal and returns with the new one.
        yield return new WaitForSeconds(1);

        btnsRef[1].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);

        if (!wasPurchased)
        {
            btnsRef[1].label = "buy";
            btnsRef[1].transform.FindChild("txt").GetComponent<UIText>().Text = "BUY";
        }
        else
        {
            btnsRef[1].label = "sell";
            btnsRef[1].transform.FindChild("txt").GetComponent<UIText>().Text = "SELL";
        }
    }

    private IEnumerator ILoadScene()
    {
        yield return new WaitForSeconds(1);
        DataStorage.getInstance().LoadScene("Main");
    }

    public void Hide()
    {
        panelSkillsRef.Hide(true, 0.3f, 0, iTween.EaseType.easeOutBack);

        // The money panel is not hidden here; both exit paths hide it themselves.
        for (int i = 0; i < 4; i++)
        {
            btnsRef[i].Hide(true, 0.3f, 0, iTween.EaseType.easeOutBack);
        }
    }

    private void OnDestroy()
    {
        for (int i = 0; i < btnsRef.Length; i++) btnsRef[i].Click -= HandleClick;
    }
}
