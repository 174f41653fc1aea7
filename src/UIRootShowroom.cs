/*
 * Coordinates the showroom scene's widgets: the top and bottom bars, the previous and next arrows,
 * the skills panels and the purchase panel. Start records the arrows' positions, hides them and,
 * after a short delay, calls Show. Arrow clicks change the selected car, then run three coroutines
 * that re-animate the arrows, the skills panel and the buy/sell label for the new car. Show and
 * Hide move all these widgets in or out together.
 */
using UnityEngine;
using System.Collections;

public class UIRootShowroom : MonoBehaviour
{
    public UIShowroomTopBar topBarRef;

    public UIShowroomBottomBar bottomBarRef;

    public UIButton btnNext;
    public UIButton btnPrev;

    public UIPanelSkills skillsRef;
    public UIPanelMoney purchaseRef;

    public UIScreenSkills screenSkillsRef;

    public UIPanelInAppPurchase panelInAppRef;

    public UIMessages msgRef;

    /// <summary>
    /// Result of the last car change, read by IBuyVSSell to choose between the buy and sell label.
    /// </summary>
    private bool wasPurchased;

    private IEnumerator Start()
    {
        btnNext.VisiblePosition = btnNext.transform.localPosition;
        // Next is hidden past the right edge and Prev past the left edge, each by its own width;
        // both divide by 100 here rather than by a PPU value.
        btnNext.HiddenPosition = new Vector3(((Camera2D.Instance.Screen2D.Width + btnNext.go2D.Width) / 100), btnNext.transform.localPosition.y, btnNext.transform.localPosition.z);
        btnNext.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);

        btnNext.Click += HandleClick;

        btnPrev.VisiblePosition = btnPrev.transform.localPosition;
        btnPrev.HiddenPosition = new Vector3(-btnPrev.go2D.Width / 100, btnPrev.transform.localPosition.y, btnPrev.transform.localPosition.z);
        btnPrev.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);

        btnPrev.Click += HandleClick;

        // Closing the shop panel brings the showroom back.
        panelInAppRef.CloseWindow += Show;

        // Waiting 0.1 seconds lets the other widgets' Start methods record their positions before
        // Show moves them.
        yield return new WaitForSeconds(0.1f);

        Show();
    }

    private void HandleClick(UIButton btn)
    {
        switch (btn.label)
        {
            case "left":
                purchaseRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);

                // The purchase panel is moved out first, since its prices belong to the car being
                // left.
                wasPurchased = CarManager.Instance.ChangeSelectedCar(CarManager.Direction.Prev, -1);
                StartCoroutine(IShowArrows());
                StartCoroutine(ISkills());
                StartCoroutine(IBuyVSSell());
                break;

            case "right":
                purchaseRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);

                wasPurchased = CarManager.Instance.ChangeSelectedCar(CarManager.Direction.Next, -1);
                StartCoroutine(IShowArrows());
                StartCoroutine(ISkills());
                StartCoroutine(IBuyVSSell());
                break;
        }
    }

    public void Show()
    {
        topBarRef.Show(true, 0.3f, 0.2f, iTween.EaseType.easeOutBack);
        bottomBarRef.Show();

        // Both arrows are shown here regardless of the car index; only IShowArrows hides the one
        // at an end of the list.
        btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
        btnPrev.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);

        skillsRef.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);

        screenSkillsRef.Show();
    }

    public void Hide()
    {
        topBarRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        bottomBarRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);

        btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        btnPrev.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);

        skillsRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);

        screenSkillsRef.Hide();
    }

    private IEnumerator ISkills()
    {
        if (skillsRef.IsVisible)
        {
            skillsRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        }

        // Half a second separates the slide-out from the slide-in, so the panel re-enters for the
        // new car.
        yield return new WaitForSeconds(0.5f);

        skillsRef.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
    }

    private IEnumerator IShowArrows()
    {
        btnPrev.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);

        yield return new WaitForSeconds(1);

        // Index 0 hides Prev and the last index hides Next; with a single car, index 0 is also the
        // last, and the first branch wins and shows Next.
        if (CarManager.Instance.CurrentCarIndex == 0)
        {
            btnPrev.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
            btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
        }
        else if (CarManager.Instance.CurrentCarIndex == CarManager.Instance.cars.Length - 1)
        {
            btnPrev.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
            btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        }
        else
        {
            btnPrev.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
            btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
        }
    }

    private IEnumerator IBuyVSSell()
    {
        // A zero-second wait still defers the rest of the coroutine to a later frame.
        yield return new WaitForSeconds(0);

        if (!wasPurchased)
        {
            bottomBarRef.btnPurchase.label = "buy";
            bottomBarRef.btnPurchase.transform.FindChild("txt").GetComponent<UIText>().Text = "BUY";
        }
        else
        {
            bottomBarRef.btnPurchase.label = "sell";
            bottomBarRef.btnPurchase.transform.FindChild("txt").GetComponent<UIText>().Text = "SELL";
        }
    }
}
