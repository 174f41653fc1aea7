/*
 * Records the label's laid-out position and starts it hidden, shifted left of x = 0 by its own
 * width.
 */
using UnityEngine;

public class UISceneName : UI 
{
    private void Start()
    { 
        VisiblePosition = transform.localPosition;
        HiddenPosition = new Vector3(-go2D.Width / go2D.PPU, transform.localPosition.y, transform.localPosition.z);
        Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
    }
}
