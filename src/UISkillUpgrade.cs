/*
 * Skill bar inside the upgrade panel. ShowValues reads the current car's level and draws a grey
 * bar at it, a green bar at the next level, the value and the gain. At level 3 it hides both
 * parent purchase buttons instead. UpgradeValues disables the buttons, grows the grey bar to the
 * green width over 0.5 s, raises the level and saves. ShowValues then runs when the tween ends and
 * enables the buttons again. The car index feeds the bar, so higher cars start further along.
 */
using Solnevik.Utils;
using System;
using UnityEngine;
public class UISkillUpgrade : UISkill
{
    public UIPanelUpgrade parentRef;
    public SpriteRenderer barGreen;
    public UIText txtValueUp;
    public UIText warning;

    /// <summary>
    /// Set by ShowValues; UIPanelUpgrade reads it to hide the buttons.
    /// </summary>
    private bool _isFullUpgraded = false;

    #region GETTERS_AND_SETTERS
    public bool IsFullUpgraded { get { return _isFullUpgraded; } }
    #endregion
    #region ENGINE
    void OnEnable()
    {
    }
    void Start()
    {

    }
    #endregion
    #region METODOS
    public void UpgradeValues()
    {
        // The buttons stay disabled until ShowValues runs 0.5 s later, which blocks a second
        // purchase mid-animation.
        parentRef.btnWithCredits.Enable = false;
        parentRef.btnWithMoney.Enable = false;
        switch (skill)
        {
            case Skill.TopSpeed:
                // Tweens to the green bar's width, which ShowValues set at the next level.
                iTween.ScaleTo(bar.gameObject, iTween.Hash("x", barGreen.transform.localScale.x, "time", 0.5f));
                Invoke("ShowValues", 0.5f);
                CarManager.Instance.CurrentCar.TopSpeedLevel++;
                break;
            case Skill.Acceleration:
                iTween.ScaleTo(bar.gameObject, iTween.Hash("x", barGreen.transform.localScale.x, "time", 0.5f));
                Invoke("ShowValues", 0.5f);
                CarManager.Instance.CurrentCar.AccelerationLevel++;
                break;
            case Skill.Grip:
                iTween.ScaleTo(bar.gameObject, iTween.Hash("x", barGreen.transform.localScale.x, "time", 0.5f));
                Invoke("ShowValues", 0.5f);
                CarManager.Instance.CurrentCar.GripLevel++;
                break;
            case Skill.Nitro:
                // Nitro has no grey bar, so the green bar fills to full.
                iTween.ScaleTo(barGreen.gameObject, iTween.Hash("x", 1, "time", 0.5f));
                Invoke("ShowValues", 0.5f);
                CarManager.Instance.CurrentCar.HasNitro = true;
                break;
        }
        // Saves just after the level change, before ShowValues redraws.
        CarManager.Instance.CurrentCar.SaveUpgrades();
    }

    public void ShowValues()
    {
        Car cCar = CarManager.Instance.CurrentCar;
        int cIndex = cCar.Index;
        // DIVIDEND is the number of steps from MIN to MAX; a stat sits at (car index * 3 + level)
        // steps, so each car spans three levels.
        DIVIDEND = DataStorage.getInstance().CONST_DIVIDEND;
        // Enabled on every call, because the nitro case turns it off.
        bar.renderer.enabled = true;
        // Reset so each call decides again; the buttons are enabled here, and only maxed cases
        // deactivate them.
        _isFullUpgraded = false;
        parentRef.btnWithCredits.Enable = true;
        parentRef.btnWithMoney.Enable = true;
        switch (skill)
        {
            case Skill.TopSpeed:
                MIN = 60f;
                MAX = 300f;
                diff = MAX - MIN;
                step = diff / DIVIDEND;
                // E.g. with DIVIDEND 24, step is 240/24 = 10; car 1 at level 2 gives (3+2)*10 =
                // 50, a bar scale of 50/240 ≈ 0.21.
                _cValue = (cIndex * 3 + cCar.TopSpeedLevel) * step;
                HandlingXML handXML = new HandlingXML();
                RepCar repInfo = handXML.carReps[cIndex];
                // The shown speed uses a separate formula: round((base + level) * 1.7), e.g. base
                // 100 at level 1 gives 172 km/h.
                int value = Mathf.RoundToInt((repInfo.base_top_speed + cCar.TopSpeedLevel) * 1.7f);
                txtValue.Text = value+ " km/h";
                bar.transform.localScale = new Vector3(_cValue / diff, 1f, 1f);
                if (cCar.TopSpeedLevel < 3)
                {
                    warning.Text = "Level upgrade " + cCar.TopSpeedLevel;
                    float nextValue = (cIndex * 3 + (cCar.TopSpeedLevel + 1)) * step;
                    barGreen.transform.localScale = new Vector3(nextValue / diff, 1f, 1f);
                    // The gain is next minus current: base 100 at level 1 gives round(173.4) - 172
                    // = +1 km/h.
                    txtValueUp.Text = "+ " + (Mathf.RoundToInt((repInfo.base_top_speed + cCar.TopSpeedLevel+1f) * 1.7f) -  value)+ " km/h";
                }
                else
                {
                    // At level 3 the green bar is cleared, the part counts as maxed and both
                    // buttons hide.
                    warning.Text = Messages.Instance.garage_WARNING_UP_WHEELS;
                    txtValueUp.Text = string.Empty;
                    barGreen.transform.localScale = new Vector3(0f, 1f, 1f);
                    _isFullUpgraded = true;
                    parentRef.btnWithCredits.Active = false;
                    parentRef.btnWithMoney.Active = false;
                }
                break;
            case Skill.Acceleration:
                MIN = 9.7f;
                // With MAX below MIN, diff and step are negative, so the shown time falls as level
                // rises while _cValue/diff stays positive for the bar.
                MAX = 3.1f;
                diff = MAX - MIN;
                step = diff / DIVIDEND;
                _cValue = (cIndex * 3 + cCar.AccelerationLevel) * step;
                // E.g. step -0.3 at car 0, level 2 gives about 9.7 - 0.6 = 9.1, cut to its first
                // three characters.
                txtValue.Text = (MIN + _cValue).ToString().Substring(0, 3) + " s";
                bar.transform.localScale = new Vector3(_cValue / diff, 1f, 1f);
                if (cCar.AccelerationLevel < 3)
                {
                    warning.Text = "Level upgrade " + cCar.AccelerationLevel;
                    float nextValue = (cIndex * 3 + (cCar.AccelerationLevel+1)) * step;
                    barGreen.transform.localScale = new Vector3(nextValue / diff, 1f, 1f);
                    // The gain is one step with the sign flipped, e.g. "- 0.3 s".
                    txtValueUp.Text = "- " + (step *-1f).ToString().Substring(0, 3) + " s";
                }
                else
                {
                    warning.Text = Messages.Instance.garage_WARNING_UP_TURBO;
                    txtValueUp.Text = string.Empty;
                    barGreen.transform.localScale = new Vector3(0f, 1f, 1f);
                    _isFullUpgraded = true;
                    parentRef.btnWithCredits.Active = false;
                    parentRef.btnWithMoney.Active = false;
                }
                break;
            case Skill.Grip:
                MIN = 70f;
                MAX = 98f;
                diff = MAX - MIN;
                step = diff / DIVIDEND;
                _cValue = (cIndex * 3 + cCar.GripLevel) * step;
                // Values lie from 70 to 98, so two characters keep the integer part, e.g. 72.8
                // shows as 72 %.
                txtValue.Text = (MIN + _cValue).ToString().Substring(0, 2) + " %";
                bar.transform.localScale = new Vector3(_cValue / diff, 1f, 1f);
                if (cCar.GripLevel < 3)
                {
                    warning.Text = "Level upgrade " + cCar.GripLevel;
                    float nextValue = (cIndex * 3 + (cCar.GripLevel+1)) * step;
                    barGreen.transform.localScale = new Vector3(nextValue / diff, 1f, 1f);
                    // The gain is one step, e.g. 28/DIVIDEND, cut to three characters.
                    txtValueUp.Text = "+ " + (step).ToString().Substring(0, 3) + " %";
                }
                else
                {
                    warning.Text = Messages.Instance.garage_WARNING_UP_AIR_FILTER;
                    txtValueUp.Text = string.Empty;
                    barGreen.transform.localScale = new Vector3(0f, 1f, 1f);
                    _isFullUpgraded = true;
                    parentRef.btnWithCredits.Active = false;
                    parentRef.btnWithMoney.Active = false;
                }
                break;
            case Skill.Nitro:
                bar.renderer.enabled = false;
                txtValue.Text = string.Empty;
                txtValueUp.Text = string.Empty;
                // Nitro has no levels: owning it counts as maxed.
                _isFullUpgraded = cCar.HasNitro;
                if (!_isFullUpgraded)
                {
                    warning.Text = string.Empty;
                    barGreen.transform.localScale = new Vector3(0f, 1f, 1f);
                }
                else
                {
                    warning.Text = Messages.Instance.garage_WARNING_UP_NITRO;
                    barGreen.transform.localScale = new Vector3(1f, 1f, 1f);
                    parentRef.btnWithCredits.Active = false;
                    parentRef.btnWithMoney.Active = false;
                }
                break;
        }
    }
    #endregion
    #region METODOS_AUXILIARES

    #endregion
    #region EVENTOS

    #endregion
}
