/*
 * Runs the garage screen. Show slides in the skills panel and top bar, shows the bottom bar and
 * activates the current car. Hide slides out the skills, upgrade, top and bottom bars and
 * deactivates the car. The panels reach each other through its public references.
 */
using Solnevik.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UIRootGarage : MonoBehaviour
{
    public UIGarageTopBar topBarRef;
    public UIGarageBottomBar botomBarRef;
    public UIScreenCarList carListRef;
    public UIPanelSkills panelSkillsRef;
    public UIPanelUpgrade panelUpgradeRef;
    public UIPanelInAppPurchase panelInAppRef;
    public UIPanelColors panelColorRef;

    private bool tempBool = false;
    #region ENGINE
    private IEnumerator Start()
    {
        // Closing the shop panel brings the garage back.
        panelInAppRef.CloseWindow += Show;
        // The 0.1 s wait gives the other panels' Start time to set their visible and hidden
        // positions before the first Show.
        yield return new WaitForSeconds(0.1f);
        Show();
    }
    #endregion
    #region METODOS
    #endregion
    #region METODOS_AUXILIARES
    public void Show()
    {
        panelSkillsRef.Show(true, 0.25f, 0f, iTween.EaseType.easeInBack);
        // The top bar starts 0.2 s after the skills panel.
        topBarRef.Show(true, 0.3f, 0.2f, iTween.EaseType.easeOutBack);
        botomBarRef.Show();
        CarManager.Instance.CurrentCar.gameObject.SetActive(true);
    }
    public void Hide()
    {
        panelSkillsRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        panelUpgradeRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        topBarRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        botomBarRef.Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        CarManager.Instance.CurrentCar.gameObject.SetActive(false);
    }
    #endregion
    #region EVENTOS
    #endregion
}
