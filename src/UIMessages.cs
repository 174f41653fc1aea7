using UnityEngine;
using System.Collections;

/// <summary>
/// Warning line that clears itself 5 seconds after it is given non-empty text.
/// </summary>
public class UIMessages : UI 
{
    public UIRootShowroom rootRef;
    public UIText txtWarning;

    public string Text
    {
        get { return txtWarning.Text; }
        set 
        {
            txtWarning.Text = value;
            // Setting an empty string only clears the text and starts no timer; a new warning
            // restarts the timer.
            if (value != string.Empty)
            {
                StopCoroutine("IHideText");
                StartCoroutine("IHideText");
            }
        }
    }

    private IEnumerator IHideText()
    {
        yield return new WaitForSeconds(5);
        txtWarning.Text = string.Empty;
    }
}
