/*
 * Upgrade purchase panel for the garage. Show records which part was picked, refreshes wallet and
 * price text, and runs the IShow coroutine, which swaps this panel with the skills panel. Buying
 * with race points or dollars deducts the shown price, has skillRef raise the level, and rereads
 * the prices half a second later. cBtn is the part now picked and lBtn the one shown last, so
 * IShow can tell a repeat tap from a switch between parts.
 */
using Solnevik.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UIPanelUpgrade : UI
{
    public enum MenuButton
    {
        Wheels,
        Turbo,
        AirFilter,
        Nitro,
        None
    }
    public UIRootGarage rootRef;
    public UIText title;
    public UIText description;
    public UIText warning;

    public UISkillUpgrade skillRef;
    public UIButton btnClose;
    public UIButton btnWithMoney;
    public UIButton btnWithCredits;
    public UIText[] wallet;

    /// <summary>
    /// ResetBtns sets both to None, so the next Show counts as a new pick rather than a repeat.
    /// </summary>
    private MenuButton cBtn = MenuButton.None;
    private MenuButton lBtn = MenuButton.None;
    private int cValueMoney;
    private int cValueRP;
    private static Dictionary<string, int> bp;

    #region ENGINE
    void Start()
    {
        btnClose.Click += new UIButton.mouseClick(HandleClick);
        btnWithMoney.Click += new UIButton.mouseClick(HandleClick);
        btnWithCredits.Click += new UIButton.mouseClick(HandleClick);
        IHideWarning();

        VisiblePosition = transform.localPosition;
        // Hidden x is the panel width in world units, to the left of zero.
        HiddenPosition = new Vector3(-go2D.Width / go2D.PPU, transform.localPosition.y, transform.localPosition.z);
        Hide(false);
    }
    #endregion
    #region METODOS
    public void ResetBtns()
    {
        cBtn = MenuButton.None;
        lBtn = MenuButton.None;
    }
    #endregion
    #region METODOS_AUXILIARES
    void HandleClick(UIButton btn)
    {
        switch (btn.label)
        {
            case "credits":
                // An equal balance is enough: 500 RP buys a 500 RP upgrade and leaves 0.
                if (DataManager.Instance.MyWallet.racePoints >= cValueRP)
                {
                    DataManager.Instance.MyRP -= cValueRP;
                    skillRef.UpgradeValues();
                    // Prices are reread after 0.5 s, the same delay UpgradeValues gives
                    // ShowValues.
                    Invoke("UpdateText", 0.5f);
                }
                else
                {
                    warning.Active = true;
                    warning.Text = Messages.Instance.garage_WARNING_NO_MONEY;
                    Invoke("IHideWarning", 3f);
                }
                break;
            case "money":
                if (DataManager.Instance.MyWallet.dollars >= cValueMoney)
                {
                    DataManager.Instance.MyDollars -= cValueMoney;
                    skillRef.UpgradeValues();
                    Invoke("UpdateText", 0.5f);
                }
                else
                {
                    // When dollars run short, the in-app panel opens and the garage hides; closing
                    // that panel calls UIRootGarage.Show through CloseWindow.
                    rootRef.panelInAppRef.Show();
                    rootRef.Hide();
                }
                break;
            case "arrow":
                break;
            case "close":
                // Close reuses IShow: with this panel shown and cBtn equal to lBtn, it returns to
                // the skills panel.
                StartCoroutine("IShow");
                break;
        }
        // Runs after every click, including arrow and close, so the bottom bar shows the current
        // balance.
        UpdateWallet();
    }

    void IHideWarning()
    {
        warning.Active = false;
    }

    public void UpdateWallet()
    {
        rootRef.botomBarRef.labelWallet.Text = Messages.Instance.garage_WALLET_TITLE.ToUpper();
        rootRef.botomBarRef.valueDollars.Text = Messages.Instance.garage_WALLET_MONEY + ": " + DataManager.Instance.MyWallet.dollars + " $";
        rootRef.botomBarRef.valueCredits.Text = Messages.Instance.garage_WALLET_CREDITS + ": " + DataManager.Instance.MyWallet.racePoints + " RP";
    }

    public void UpdateText()
    {
        // Prices come from a new HandlingXML on each call, indexed by car. Each price array holds
        // three slots per part: 0-2 top speed, 3-5 acceleration, 6-8 grip, and 9 nitro.
        HandlingXML handXML = new HandlingXML();
        RepCar repInfo = handXML.carReps[CarManager.Instance.CurrentCar.Index];
        description.LengthMax = 30;
        switch (cBtn)
        {
            case MenuButton.Wheels:
                title.Text = Messages.Instance.garage_TITLE_UP_WHEELS.ToUpper();
                description.Text = Messages.Instance.garage_DECRIPTION_UP_WHEELS;
                skillRef.txtLabel.Text = Messages.Instance.garage_SKILL_TOP_SPEED;
                skillRef.skill = UISkill.Skill.TopSpeed;
                cValueMoney = repInfo.upgradePrices[0 + CarManager.Instance.CurrentCar.TopSpeedLevel];
                cValueRP = repInfo.upgradePricesRP[0 + CarManager.Instance.CurrentCar.TopSpeedLevel];
                break;

            case MenuButton.Turbo:
                title.Text = Messages.Instance.garage_TITLE_UP_TURBO.ToUpper();
                description.Text = Messages.Instance.garage_DECRIPTION_UP_TURBO;
                skillRef.txtLabel.Text = Messages.Instance.garage_SKILL_ACCELERATION;
                skillRef.skill = UISkill.Skill.Acceleration;
                // E.g. AccelerationLevel 1 reads slot 4.
                cValueMoney = repInfo.upgradePrices[3 + CarManager.Instance.CurrentCar.AccelerationLevel];
                cValueRP = repInfo.upgradePricesRP[3 + CarManager.Instance.CurrentCar.AccelerationLevel];
                break;
            case MenuButton.AirFilter:
                title.Text = Messages.Instance.garage_TITLE_UP_AIR_FILTER.ToUpper();
                description.Text = Messages.Instance.garage_DECRIPTION_UP_AIR_FILTER;
                skillRef.txtLabel.Text = Messages.Instance.garage_SKILL_GRIP;
                skillRef.skill = UISkill.Skill.Grip;
                cValueMoney = repInfo.upgradePrices[6 + CarManager.Instance.CurrentCar.GripLevel];
                cValueRP = repInfo.upgradePricesRP[6 + CarManager.Instance.CurrentCar.GripLevel];
                break;
            case MenuButton.Nitro:
                title.Text = Messages.Instance.garage_TITLE_UP_NITRO.ToUpper();
                description.Text = Messages.Instance.garage_DECRIPTION_UP_NITRO;
                skillRef.txtLabel.Text = Messages.Instance.garage_SKILL_NITRO;
                skillRef.skill = UISkill.Skill.Nitro;
                // Nitro has one fixed price, with no level offset.
                cValueMoney = repInfo.upgradePrices[9];
                cValueRP = repInfo.upgradePricesRP[9];
                break;
        }
        btnWithCredits.Text = cValueRP + " RP";
        btnWithMoney.Text = cValueMoney + " $";
    }

    /// <summary>
    /// Order matters: UpdateText sets skillRef.skill before ShowValues reads it, and the buttons
    /// are activated first so ShowValues and the maxed check can turn them off.
    /// </summary>
    public void Show(MenuButton btn)
    {
        cBtn = btn;
        UpdateWallet();
        UpdateText();
        Active = true;
        btnWithCredits.Active = true;
        btnWithMoney.Active = true;

        StartCoroutine("IShow");
        skillRef.ShowValues();
        if (skillRef.IsFullUpgraded)
        {
            btnWithCredits.Active = false;
            btnWithMoney.Active = false;
        }
    }
 
    private IEnumerator IShow()
    {
        // A zero-second wait still defers the rest to a later frame.
        yield return new WaitForSeconds(0f);
        // If skills are showing, hide them, wait out their 0.25 s slide, then slide this panel in.
        if (rootRef.panelSkillsRef.IsVisible)
        {
            rootRef.panelSkillsRef.Hide();
            yield return new WaitForSeconds(0.25f);
            Show(true, 0.25f, 0f, iTween.EaseType.easeInBack);
        }
        else if (IsVisible && lBtn == cBtn)
        {
            KeepActive = true;
            Hide();
            yield return new WaitForSeconds(0.25f);
            rootRef.panelSkillsRef.Show(true, 0.25f, 0f, iTween.EaseType.easeInBack);
        }
        else if (IsVisible && lBtn != cBtn)
        {
            KeepActive = true;
            Hide();
            yield return new WaitForSeconds(0.25f);
            Show(true, 0.25f, 0f, iTween.EaseType.easeInBack);
        }

        // When the panel and skills are both hidden nothing animates, but lBtn is still updated.
        lBtn = cBtn;
    }
    #endregion
    #region EVENTOS
    void OnDestroy()
    {
        btnClose.Click -= new UIButton.mouseClick(HandleClick);
        btnWithMoney.Click -= new UIButton.mouseClick(HandleClick);
        btnWithCredits.Click -= new UIButton.mouseClick(HandleClick);
    }
    #endregion
}
