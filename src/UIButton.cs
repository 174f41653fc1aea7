/*
 * A tap on the button's 2D collider raises Click with the button itself. Awake looks up a child
 * named "txt" once, and Text reads and writes that child's UIText, giving empty text when there is
 * none.
 */
using UnityEngine;

/// <summary>
/// A tappable element: raises Click with itself; screens tell buttons apart by label.
/// </summary>
public class UIButton : UI
{
    public string label;

    public delegate void mouseClick(UIButton btn);
    public event mouseClick Click;

    protected UIText _uiText;

    #region GETTERS_AND_SETTERS
    public string Text
    {
        get { return _uiText != null ? _uiText.Text : string.Empty; }
        set { if (_uiText != null) _uiText.Text = value; }
    }

    public bool Enable
    {
        // Unity calls OnMouseDown only through the collider, so turning it off stops Click.
        get { return collider2D.enabled; }
        set { collider2D.enabled = value; }
    }
    #endregion
    #region ENGINE
    void Awake()
    {
        Transform txt = transform.FindChild("txt");
        if (txt != null) _uiText = txt.GetComponent<UIText>();
    }

    void OnMouseDown()
    {
        if (Click != null) Click(this);
    }
    #endregion
}
