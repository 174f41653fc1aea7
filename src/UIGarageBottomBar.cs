/*
 * Runs the garage's bottom bar, which shows the wallet and a button that swaps between the car
 * list and the skills and top-bar panels. Start hooks up the button, records the bar's on-screen
 * position, and computes an off-screen position below the screen before hiding the bar. Show
 * brings the bar in and refreshes the wallet texts from DataManager. Every click first resets the
 * upgrade panel's buttons, and OnDestroy removes the click handler again.
 */
using UnityEngine;

public class UIGarageBottomBar : UI {
	
	public UIRootGarage rootRef;
	
	public UIText labelWallet;
	public UIText valueCredits;
	public UIText valueDollars;
	
	public UIButton btnList;
	
	private Vector3 initBikePos;
	
	void Start ()
	{
		UIButton[] buttons = { btnList };
		foreach (UIButton button in buttons) {
			button.Click += HandleClick;
		}
		initBikePos = CarManager.Instance.CurrentCar.transform.localPosition;
		VisiblePosition = transform.localPosition;
		// The hidden y sits one bar height, scaled by 1/100, below the origin. For example, a
		// height of 200 puts it at -2.
		HiddenPosition = new Vector3 (transform.localPosition.x, -go2D.Height / 100f, transform.localPosition.z);
		Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
	}
	
	public void Show ()
	{
		Show (true, 0.3f, 0.2f, iTween.EaseType.easeOutBack);
		labelWallet.Text = Messages.Instance.garage_WALLET_TITLE.ToUpper();
		// The texts are rebuilt on every Show, so they reflect the wallet at that moment.
		valueDollars.Text = Messages.Instance.garage_WALLET_MONEY + ": " + DataManager.Instance.MyWallet.dollars + " $";
		valueCredits.Text = Messages.Instance.garage_WALLET_CREDITS + ": " + DataManager.Instance.MyWallet.racePoints + " RP";
	}
	
	private void HandleClick (UIButton btn)
	{
		rootRef.panelUpgradeRef.ResetBtns ();
		switch (btn.label) {
		case "list":
			// If the list is open, it closes and restores the default screen. If it is closed, it
			// opens and hides the upgrade, skills, color and top-bar panels along with the current
			// car. The arrow icon turns to 90 or 270 degrees to show which way the toggle will go
			// next.
			if (rootRef.carListRef.IsVisible) {
				rootRef.panelSkillsRef.Show (true, 0.25f, 0, iTween.EaseType.easeInBack);
				rootRef.topBarRef.Show (true, 0.25f, 0, iTween.EaseType.easeInBack);
				rootRef.carListRef.Hide (true, 0.25f, 0, iTween.EaseType.easeOutBack);
				btnList.transform.GetChild (0).localEulerAngles = new Vector3 (0, 0, 90);
				CarManager.Instance.CurrentCar.gameObject.SetActive (true);
			} else {
				rootRef.panelUpgradeRef.Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
				rootRef.panelSkillsRef.Hide (true, 0.25f, 0, iTween.EaseType.easeOutBack);
				rootRef.panelColorRef.Hide (true, 0.25f, 0, iTween.EaseType.easeOutBack);
				rootRef.topBarRef.Hide (true, 0.5f, 0, iTween.EaseType.easeOutBack);
				rootRef.carListRef.Show (true, 0.5f, 0, iTween.EaseType.easeInBack);
				btnList.transform.GetChild (0).localEulerAngles = new Vector3 (0, 0, 270);
				CarManager.Instance.CurrentCar.gameObject.SetActive (false);
			}
			break;
		}
	}
	
	/// <summary>
	/// This performs the same steps as the branch that closes the list, so other code can return
	/// the garage to its default view.
	/// </summary>
	public void ShowDefaultScreen ()
	{
		rootRef.panelSkillsRef.Show (true, 0.25f, 0, iTween.EaseType.easeInBack);
		rootRef.topBarRef.Show (true, 0.25f, 0, iTween.EaseType.easeInBack);
		rootRef.carListRef.Hide (true, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnList.transform.GetChild (0).localEulerAngles = new Vector3 (0, 0, 90);
		CarManager.Instance.CurrentCar.gameObject.SetActive (true);
	}
	
	void OnDestroy ()
	{
		UIButton[] buttons = { btnList };
		foreach (UIButton button in buttons) {
			button.Click -= HandleClick;
		}
	}
}
