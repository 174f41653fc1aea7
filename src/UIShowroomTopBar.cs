using UnityEngine;

/// <summary>
/// Showroom title bar; starts hidden above the screen.
/// </summary>
public class UIShowroomTopBar : UI
{
    #region ENGINE
    void Start()
    {
        VisiblePosition = transform.localPosition;
        HiddenPosition = new Vector3(transform.localPosition.x, (Camera2D.Instance.Screen2D.Height + go2D.Height) / 100f, transform.localPosition.z);
        Hide(false);
    }
    #endregion
}
