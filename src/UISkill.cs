/*
 * Shows one skill of the current bike as a label, a value text and a bar stretched along x.
 * ShowSkill picks the case from skill, and for the three ranged skills calls SetRange, which fills
 * the shared range fields that the value text and the final bar scale then both read. DIVIDEND
 * must be loaded before that call.
 */
using UnityEngine;

/// <summary>
/// One skill of the shown bike, with the figures and grey bar of UISkillUpgrade.ShowValues.
/// </summary>
public class UISkill : UI
{
    public enum Skill { TopSpeed, Acceleration, Grip, Nitro }

    public Skill skill;
    public UIText txtLabel;
    public UIText txtValue;
    public SpriteRenderer bar;

    protected float DIVIDEND, MIN, MAX, diff, step, _cValue;

    #region METODOS
    /// <summary>
    /// Writes the current bike's value of this skill and scales the bar to it.
    /// </summary>
    public void ShowSkill()
    {
        Car cCar = CarManager.Instance.CurrentCar;
        DIVIDEND = DataStorage.getInstance().CONST_DIVIDEND;
        bar.renderer.enabled = true;
        switch (skill)
        {
            case Skill.TopSpeed:
                txtLabel.Text = Messages.Instance.garage_SKILL_TOP_SPEED;
                SetRange(60f, 300f, cCar.Index * 3 + cCar.TopSpeedLevel);
                RepCar repInfo = new HandlingXML().carReps[cCar.Index];
                txtValue.Text = Mathf.RoundToInt((repInfo.base_top_speed + cCar.TopSpeedLevel) * 1.7f) + " km/h";
                break;
            case Skill.Acceleration:
                txtLabel.Text = Messages.Instance.garage_SKILL_ACCELERATION;
                // MAX is below MIN here, so diff and _cValue come out negative, and MIN + _cValue
                // drops from 9.7 as steps grow.
                SetRange(9.7f, 3.1f, cCar.Index * 3 + cCar.AccelerationLevel);
                // Keeps the first three characters, so 8.48 shows as 8.4.
                txtValue.Text = (MIN + _cValue).ToString().Substring(0, 3) + " s";
                break;
            case Skill.Grip:
                txtLabel.Text = Messages.Instance.garage_SKILL_GRIP;
                SetRange(70f, 98f, cCar.Index * 3 + cCar.GripLevel);
                txtValue.Text = (MIN + _cValue).ToString().Substring(0, 2) + " %";
                break;
            case Skill.Nitro:
                txtLabel.Text = Messages.Instance.garage_SKILL_NITRO;
                txtValue.Text = string.Empty;
                bar.transform.localScale = new Vector3(cCar.HasNitro ? 1f : 0f, 1f, 1f);
                // Returns before the shared scaling below, so this bar is only ever full or empty,
                // by HasNitro.
                return;
        }
        // _cValue / diff works out to steps / DIVIDEND, so the width ignores the range; for
        // Acceleration the two negatives cancel.
        bar.transform.localScale = new Vector3(_cValue / diff, 1f, 1f);
    }
    #endregion
    #region METODOS_AUXILIARES
    private void SetRange(float min, float max, int steps)
    {
        MIN = min;
        MAX = max;
        diff = MAX - MIN;
        step = diff / DIVIDEND;
        _cValue = steps * step;
    }
    #endregion
}
