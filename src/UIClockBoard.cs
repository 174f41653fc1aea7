/*
 * Each frame after updates, it reads the player's CarController, shows the rounded speed as text,
 * and turns a dial needle by the controller's getTurProc value, optionally skewed by gear.
 */
using Solnevik.Utils;
using UnityEngine;
public class UIClockBoard : MonoBehaviour
{
    public Transform needle;
    public UIText valSpeed;
    private float cProcRot = 80;
    private bool enableOffset = true;
    private float offsetAmount = 0.04f;

    #region ENGINE
    void LateUpdate()
    {
        // The HUD draws nothing while the player has no CarController.
        if (InGameManager.Instance.Player.GetComponent<CarController>() == null)
            return;

        valSpeed.Text = "" + Mathf.RoundToInt(InGameManager.Instance.Player.GetComponent<CarController>().CurrentSpeed);
        cProcRot = InGameManager.Instance.Player.GetComponent<CarController>().getTurProc();
        // A negative reading pins the needle at 140.
        if (cProcRot < 0)
            cProcRot = 140;
        
        if (enableOffset)
        {
            // Lower gears add more: at GearNum 2 with cProcRot 100, (4-2)*0.04*100 = 8, so the
            // needle sits at -108; GearNum 4 adds nothing.
            float offset = ((4 - InGameManager.Instance.Player.GetComponent<CarController>().GearNum) * offsetAmount) * cProcRot;
            needle.transform.eulerAngles = new Vector3(0f, 0f, (cProcRot + offset) * -1f);
        }
        else
        {
            needle.transform.eulerAngles = new Vector3(0f, 0f, cProcRot * -1f);
        }
    }
    #endregion
    #region METODOS
    #endregion
    #region METODOS_AUXILIARES
    #endregion
    #region EVENTOS
    #endregion
}
