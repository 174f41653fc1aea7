using UnityEngine;

/// <summary>
/// Shop panel. Nothing in the game sells anything, so it only opens and closes; closing raises
/// CloseWindow for the screen that opened it.
/// </summary>
public class UIPanelInAppPurchase : UI
{
    public delegate void closeWindow();
    public event closeWindow CloseWindow;

    public UIButton btnClose;
    public bool tempBool;

    #region ENGINE
    void Start()
    {
        btnClose.Click += HandleClick;
        VisiblePosition = transform.localPosition;
        HiddenPosition = new Vector3(transform.localPosition.x, (Camera2D.Instance.Screen2D.Height + go2D.Height) / go2D.PPU, transform.localPosition.z);
        Hide(false);
    }
    #endregion
    #region METODOS
    public void Show()
    {
        Show(true, 0.5f, 0f, iTween.EaseType.easeInBack);
    }
    #endregion
    #region EVENTOS
    void HandleClick(UIButton btn)
    {
        Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        if (CloseWindow != null) CloseWindow();
    }

    void OnDestroy()
    {
        btnClose.Click -= HandleClick;
    }
    #endregion
}
