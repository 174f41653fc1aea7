/*
 * Runs the buy/sell panel for the car currently selected in the showroom, with one button per
 * currency. Start wires both buttons to HandleClick and parks the panel above the screen. Show
 * slides the panel in and sets each button to buy at full price or sell at a reduced price,
 * depending on whether the current car is owned. HandleClick applies the deal to the wallet, marks
 * the car owned or not, writes the wallet back and calls Show again, so the buttons and wallet
 * labels follow the new state.
 */
using UnityEngine;

public class UIPanelMoney : UI 
{
    public UIRootShowroom rootRef;

    public Sprite[] sprites;

    public UIMoney dollars;
    public UIMoney credits;
    public UIText title;

    public UIText titleWallet;
    public UIText valDollars;
    public UIText valCredits;

    private void Start()
    {
        // Both buttons share one handler, which tells them apart by the MoneyType set here, not by
        // a label.
        dollars.Click += HandleClick;
        dollars.Active = true;
        dollars.Money = UIMoney.MoneyType.Dollars;
        credits.Click += HandleClick;
        credits.Active = true;
        credits.Money = UIMoney.MoneyType.Credits;

		VisiblePosition = transform.localPosition;
        // The hidden y is one screen height plus the panel height, in world units, so the panel
        // sits fully past the top edge; x and z stay as laid out.
        HiddenPosition = new Vector3(transform.localPosition.x, (Camera2D.Instance.Screen2D.Height + go2D.Height) / go2D.PPU, transform.localPosition.z);
		Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);

	}

    private void HandleClick(UIButton btn)
    {
        // Edits go to this local wallet and are stored back through MyWallet at the end; the two
        // early returns below leave before that write.
        DataManager.Currencies wallet = DataManager.Instance.MyWallet;
        UIMoney uiMoney = btn.GetComponent<UIMoney>();

        // Deal is only reassigned in Show, which runs after this, so a buy that succeeds does not
        // also enter the sell branch below.
        if (uiMoney.Deal == UIMoney.DealType.Buy)
        {  
            if (uiMoney.Money == UIMoney.MoneyType.Credits)
            {
                if (wallet.racePoints >= uiMoney.Value)
                {
                    wallet.racePoints -= uiMoney.Value;
                    CarManager.Instance.CurrentCar.IsAcquired = true;
					if(GGSHelper.getInstance().isLoggedIn())
					{
						// One achievement id per car, picked by the current car's index.
						string[] achievementIds = {
							"CgkIkcbbkcMSEAIQAA", 
							"CgkIkcbbkcMSEAIQAQ", 
							"CgkIkcbbkcMSEAIQAg",
							"CgkIkcbbkcMSEAIQAw",
							"CgkIkcbbkcMSEAIQBA",
							"CgkIkcbbkcMSEAIQBQ",
							"CgkIkcbbkcMSEAIQBg",
							"CgkIkcbbkcMSEAIQBw",
							"CgkIkcbbkcMSEAIQCA",
							"CgkIkcbbkcMSEAIQCQ",
							"CgkIkcbbkcMSEAIQCg",
							"CgkIkcbbkcMSEAIQCw",
							"CgkIkcbbkcMSEAIQDA",
							"CgkIkcbbkcMSEAIQDQ",
							"CgkIkcbbkcMSEAIQDg"};
						GGSHelper.getInstance().reportAchivmentComplete(achievementIds[CarManager.Instance.CurrentCar.Index]);
					}
                }
                else
                {
                    // Not enough credits: the showroom and this panel slide out and the in-app
                    // purchase panel opens, whose CloseWindow event brings the showroom back
                    // through UIRootShowroom.Show.
                    rootRef.panelInAppRef.Show();
                    rootRef.Hide();
                    this.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
                    return;
                }
            }

            if (uiMoney.Money == UIMoney.MoneyType.Dollars)
            {
                if (wallet.dollars >= uiMoney.Value)
                {
                    wallet.dollars -= uiMoney.Value;
                    CarManager.Instance.CurrentCar.IsAcquired = true;
                }
                else
                {
                    rootRef.panelInAppRef.Show();
                    rootRef.Hide();
                    this.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
                    return;
                }
            }
        }

        if (uiMoney.Deal == UIMoney.DealType.Sell)
        {
            // With more than one car owned, the sale value is simply added to the matching
            // currency.
            if (CarManager.Instance.GetNumOwnCars() > 1)
            {
                if (uiMoney.Money == UIMoney.MoneyType.Credits) wallet.racePoints += uiMoney.Value;
                else if (uiMoney.Money == UIMoney.MoneyType.Dollars) wallet.dollars += uiMoney.Value;

                CarManager.Instance.CurrentCar.IsAcquired = false;
            }
            else
            {
                // Selling the only owned car needs the new balance to exceed a fixed floor: with
                // 100 dollars and a sale value of 800, 900 > 850 and the sale goes through; from 0
                // dollars, 800 is not above 850 and the can't-sell message shows instead.
                bool soldInPromotion = false;
                if (uiMoney.Money == UIMoney.MoneyType.Credits && wallet.racePoints + uiMoney.Value > 5)
                {
                    wallet.racePoints += uiMoney.Value;
                    CarManager.Instance.CurrentCar.IsAcquired = false;
                    soldInPromotion = true;
                }
                if (uiMoney.Money == UIMoney.MoneyType.Dollars && wallet.dollars + uiMoney.Value > 850)
                {
                    wallet.dollars += uiMoney.Value;
                    CarManager.Instance.CurrentCar.IsAcquired = false;
                    soldInPromotion = true;
                }
                if (!soldInPromotion)
                {
                    rootRef.msgRef.Text = Messages.Instance.main_CAN_NOT_SELL;
                }
            }
        }

        DataManager.Instance.MyWallet = wallet;
        Show();
    }

    public void Show()
    {
        Show(true, 0.25f, 0, iTween.EaseType.easeInBack);

        if (!CarManager.Instance.CurrentCar.IsAcquired)
        {
            dollars.Deal = UIMoney.DealType.Buy;
            dollars.Value = CarManager.Instance.CurrentCar.Price.dollars;
            credits.Deal = UIMoney.DealType.Buy;
            credits.Value = CarManager.Instance.CurrentCar.Price.racePoints;

            title.Text = "BUY";
        }
        else
        {
            // A 1000-dollar car offers 750 when sold, after rounding to the nearest whole number.
            dollars.Deal = UIMoney.DealType.Sell;
            dollars.Value = Mathf.RoundToInt(CarManager.Instance.CurrentCar.Price.dollars * 0.75f); //Shopping Center has 75% of money for current car.
            credits.Deal = UIMoney.DealType.Sell;
            credits.Value = Mathf.RoundToInt(CarManager.Instance.CurrentCar.Price.racePoints * 0.75f); //Shopping Center has 75% of money for current car.

            title.Text = "SELL";
        }

        // The wallet labels read DataManager after HandleClick has stored the updated wallet, so
        // they show the balance after the deal.
        rootRef.bottomBarRef.labelWallet.Text = Messages.Instance.garage_WALLET_TITLE.ToUpper();
        rootRef.bottomBarRef.valueDollars.Text = Messages.Instance.garage_WALLET_MONEY + ": " + DataManager.Instance.MyWallet.dollars + " $";
        rootRef.bottomBarRef.valueCredits.Text = Messages.Instance.garage_WALLET_CREDITS + ": " + DataManager.Instance.MyWallet.racePoints + " RP";
    }
}
