/*
 * Garage paint panel. At start it spawns one button for each entry in colors, all in one row. It
 * then hides itself above the screen, and HandleClick receives clicks from each spawned button and
 * the close button. A colour click saves the colour as the selected one and as the current car's
 * entry in allCarColors, then paints the shown car; close slides the panel out.
 */
using Solnevik.Utils;
using System;
using UnityEngine;
public class UIPanelColors : UI
{
    public UIRootGarage rootRef;
    public UIButton btnPrefab;
    public UIButton btnClose;
    public UnityEngine.Color[] colors;
    //Editor
    private Vector3 firstPosBtn = new Vector3(-6f, -3.2f, 0f);
    private float stepX = 1f;
    private float stepY = 1.5f;
    #region ENGINE
    void Start()
    {
        btnClose.Click += new UIButton.mouseClick(HandleClick);
        GenerateColors();
        VisiblePosition = transform.localPosition;
        // Hidden y is the screen height plus the panel height divided by a fixed 100, which places
        // the panel above view.
        HiddenPosition = new Vector3(transform.localPosition.x, (Camera2D.Instance.Screen2D.Height + go2D.Height) / 100, transform.localPosition.z);
        Hide(false);
    }
    #endregion
    #region METODOS
    #endregion
    #region METODOS_AUXILIARES
    private void GenerateColors()
    {
        // One button for each colour; an empty array yields none.
        for (int i = 0; i < colors.Length; i++)
        {
            UIButton o = Instantiate(btnPrefab) as UIButton;
            o.transform.parent = gameObject.transform;
            o.transform.localScale = Vector3.one *1.2f;

            SpriteRenderer sr = o.GetComponent<SpriteRenderer>();
            sr.color = colors[i];
            // Buttons step one unit right from x -6 on a single row, e.g. colour 3 sits at x -3.
            o.transform.localPosition = new Vector3(firstPosBtn.x + stepX * i, firstPosBtn.y, firstPosBtn.z);
            o.Click += new UIButton.mouseClick(HandleClick);
            o.name = "color_" + i;
            o.gameObject.layer = 11;
        }
    }
    #endregion
    #region EVENTOS
    void HandleClick(UIButton btn)
    {
        // Only the label tells close from a colour; any other label is treated as a colour.
        if (btn.label == "close")
        {
            Hide(true, 0.25f, 0f, iTween.EaseType.easeOutBack);
        }
        else
        {
            DataStorage.getInstance().SelectedColor = btn.GetComponent<SpriteRenderer>().color;
            // The per-car entry is keyed by the current car's Index.
            DataStorage.getInstance().allCarColors[CarManager.Instance.CurrentCar.Index] = btn.GetComponent<SpriteRenderer>().color;
            // The shown bike takes the paint at once.
            CarManager.Instance.CurrentCar.ColorCar = DataStorage.getInstance().SelectedColor;
        }
    }
    #endregion
    // Use this for destroys
    void OnDestroy()
    {
        try
        {
            // Tries children 0 to 15; any exception, such as fewer children or one without a
            // UIButton, is swallowed and ends the loop early.
            for (int i = 0; i < 16; i++)
            {
                transform.GetChild(i).GetComponent<UIButton>().Click -= new UIButton.mouseClick(HandleClick);
            }
        }
        catch
        {
        }
    }
}
