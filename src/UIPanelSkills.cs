using UnityEngine;

/// <summary>
/// Panel of the shown bike's skills, refreshed each time it is shown.
/// </summary>
public class UIPanelSkills : UI
{
    public UISkill[] skills;

    #region ENGINE
    void Start()
    {
        VisiblePosition = transform.localPosition;
        HiddenPosition = new Vector3(-go2D.Width / go2D.PPU, transform.localPosition.y, transform.localPosition.z);
        Hide(false);
    }
    #endregion
    #region METODOS
    public override void Show(bool withMotion = true, float duration = 0.25f, float delay = 0f, iTween.EaseType ease = iTween.EaseType.easeInBack)
    {
        base.Show(withMotion, duration, delay, ease);
        foreach (UISkill s in skills) s.ShowSkill();
    }
    #endregion
}
