/*
 * Label that hides itself to the right at start: hidden x is screen width plus label width over
 * the camera's PPU, e.g. (1920+200)/100 = 21.2 units.
 */
using Solnevik.Utils;
using UnityEngine;
public class UISceneLabel : UI
{
    public UIRootGarage rootRef;
    #region ENGINE
    void Start()
    {
        VisiblePosition = transform.localPosition;
        HiddenPosition = new Vector3((Camera2D.Instance.Screen2D.Width + go2D.Width) / Camera2D.Instance.PPU, transform.localPosition.y, transform.localPosition.z);
        Hide(false);
    }
    #endregion
    #region METODOS
    #endregion
    #region METODOS_AUXILIARES
    #endregion
    #region EVENTOS
    #endregion
}
