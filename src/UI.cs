using UnityEngine;

/// <summary>
/// Base of every screen element: slides between a visible and a hidden position.
/// </summary>
public class UI : MonoBehaviour
{
    public Vector3 VisiblePosition;
    public Vector3 HiddenPosition;
    /// <summary>
    /// When true, a hide with motion leaves the object active, so its coroutines go on.
    /// </summary>
    public bool KeepActive;

    private bool _isVisible = true;
    private GameObject2D _go2D;

    #region GETTERS_AND_SETTERS
    public GameObject2D go2D
    {
        get
        {
            if (_go2D == null) _go2D = GetComponent<GameObject2D>();
            return _go2D;
        }
    }

    public bool Active
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public bool IsVisible { get { return _isVisible; } }
    #endregion
    #region METODOS
    /// <summary>
    /// Activates the element and moves it to VisiblePosition, tweened or at once.
    /// </summary>
    public virtual void Show(bool withMotion = true, float duration = 0.25f, float delay = 0f, iTween.EaseType ease = iTween.EaseType.easeInBack)
    {
        CancelInvoke("IDeactivate");
        Active = true;
        _isVisible = true;
        Move(VisiblePosition, withMotion, duration, delay, ease);
    }

    /// <summary>
    /// Moves the element to HiddenPosition. With motion it is deactivated when the move ends,
    /// unless KeepActive; without motion it is placed at once and stays active.
    /// </summary>
    public void Hide(bool withMotion = true, float duration = 0.25f, float delay = 0f, iTween.EaseType ease = iTween.EaseType.easeOutBack)
    {
        CancelInvoke("IDeactivate");
        _isVisible = false;
        Move(HiddenPosition, withMotion, duration, delay, ease);
        if (withMotion && !KeepActive) Invoke("IDeactivate", delay + duration);
    }
    #endregion
    #region METODOS_AUXILIARES
    private void Move(Vector3 target, bool withMotion, float duration, float delay, iTween.EaseType ease)
    {
        if (withMotion && gameObject.activeInHierarchy)
            iTween.MoveTo(gameObject, iTween.Hash("position", target, "islocal", true, "time", duration, "delay", delay, "easetype", ease));
        else
            transform.localPosition = target;
    }

    private void IDeactivate()
    {
        transform.localPosition = HiddenPosition;
        Active = false;
    }
    #endregion
}
