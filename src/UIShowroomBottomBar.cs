/*
 * Bottom bar of the showroom. Start takes the position placed in the scene as the visible one and
 * puts the bar at once below the screen. Show slides it up and fills the wallet texts from the
 * saved wallet.
 */
using UnityEngine;

/// <summary>
/// Showroom bottom bar: the buy/sell button and the wallet; starts hidden below the screen.
/// </summary>
public class UIShowroomBottomBar : UI
{
    public UIButton btnPurchase;
    public UIText labelWallet;
    public UIText valueDollars;
    public UIText valueCredits;

    #region ENGINE
    void Start()
    {
        VisiblePosition = transform.localPosition;
        // The hidden y is the bar's height divided by 100.
        HiddenPosition = new Vector3(transform.localPosition.x, -go2D.Height / 100f, transform.localPosition.z);
        Hide(false);
    }
    #endregion
    #region METODOS
    public void Show()
    {
        Show(true, 0.3f, 0.2f, iTween.EaseType.easeOutBack);
        labelWallet.Text = Messages.Instance.garage_WALLET_TITLE.ToUpper();
        // Filled only on Show, so a later wallet change shows after the next call.
        valueDollars.Text = Messages.Instance.garage_WALLET_MONEY + ": " + DataManager.Instance.MyWallet.dollars + " $";
        valueCredits.Text = Messages.Instance.garage_WALLET_CREDITS + ": " + DataManager.Instance.MyWallet.racePoints + " RP";
    }
    #endregion
}
