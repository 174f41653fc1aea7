/*
 * Career map screen where two arrow buttons move the map's focus between points. The next-buttons,
 * the top bar's Next and btnsRef[1], are shown or hidden by whether the focused point may be moved
 * on from. Start records positions and hides everything. Show slides the map and buttons in and
 * registers this as the root's current screen.
 */
using UnityEngine;

public class UIScreenMap : UI
{
    public UIRootMain rootRef;
    public UIButton[] btnsRef;
    public UIMap mapRef;

    private bool boolTemp;

    // Use this for initialization
    private void Start()
    {
        // The first button parks past the left edge and the second past the right edge, each by
        // its own width; the loop below records visible positions for every button.
        btnsRef[0].HiddenPosition = new Vector3((-btnsRef[0].go2D.Width) / btnsRef[0].go2D.PPU, btnsRef[0].transform.localPosition.y, btnsRef[0].transform.localPosition.z);

        btnsRef[1].HiddenPosition = new Vector3((Camera2D.Instance.Screen2D.Width + btnsRef[1].go2D.Width) / btnsRef[1].go2D.PPU, btnsRef[1].transform.localPosition.y, btnsRef[1].transform.localPosition.z);

        for (int i = 0; i < btnsRef.Length; i++)
        {
            btnsRef[i].VisiblePosition = btnsRef[i].transform.localPosition;
            btnsRef[i].Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
            btnsRef[i].Click += HandleClick;
        }

        mapRef.VisiblePosition = mapRef.transform.localPosition;
        // The map hides one full screen width to the left.
        mapRef.HiddenPosition = new Vector3(-Camera2D.Instance.Screen2D.Width / Camera2D.Instance.PPU, mapRef.transform.localPosition.y, mapRef.transform.localPosition.z);
        mapRef.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
    }

    private void HandleClick(UIButton btn)
    {
        switch (btn.label)
        {
            case "left":
                // ChangeFocusPoint's result sets the next-buttons first; the checks after it can
                // only show them, so they override a false result.
                if(mapRef.ChangeFocusPoint(UIMap.Direction.Prev))
                {
                    rootRef.barTopRef.btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                    btnsRef[1].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                }
                else
                {
                    rootRef.barTopRef.btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
                    btnsRef[1].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
                }

                // At point 0 the next-buttons are shown whatever ChangeFocusPoint returned.
                if (mapRef.CurrentPoint == 0)
                {
                    rootRef.barTopRef.btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                    btnsRef[1].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                }

                // A point is also open once the previous point's checkpoint value is 3, the value
                // at which the career options screen marks all three options done; at point 2 this
                // reads checkpoint 1.
                if (mapRef.CurrentPoint > 0 && DataManager.Instance.GetCheckPointValue(mapRef.CurrentPoint - 1) == 3)
                {
                    rootRef.barTopRef.btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                    btnsRef[1].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                }
                break;

            case "right":
                if(mapRef.ChangeFocusPoint(UIMap.Direction.Next))
                {
                    rootRef.barTopRef.btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                    btnsRef[1].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                }
                else
                {
                    rootRef.barTopRef.btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
                    btnsRef[1].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
                }

                // The right arrow applies the same rule, without the point-0 case.
                if (mapRef.CurrentPoint > 0 && DataManager.Instance.GetCheckPointValue(mapRef.CurrentPoint - 1) == 3)
                {
                    rootRef.barTopRef.btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                    btnsRef[1].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
                }
                break;
        }
    }

    public void Show()
    {
        boolTemp = false;
        rootRef.CurrentScreen(this);

        mapRef.Show(true, 0.5f);
        for (int i = 0; i < btnsRef.Length; i++)
        {
            btnsRef[i].Show(true, 0.5f, 0, iTween.EaseType.easeInBack);
        }

        rootRef.barTopRef.CurrentScreenType = UIBarTop.ScreenType.Map;
    }

    public void Hide()
    {
        mapRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
        for (int i = 0; i < btnsRef.Length; i++)
        {
            btnsRef[i].Hide(true, 0.3f, 0, iTween.EaseType.easeOutBack);
        }
    }

    private void OnDestroy()
    {
        for (int i = 0; i < btnsRef.Length; i++) btnsRef[i].Click -= HandleClick;
    }
}
