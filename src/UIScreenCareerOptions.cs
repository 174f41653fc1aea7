/*
 * Shows the career options for the selected checkpoint along with the motor icon, marking each
 * option by that checkpoint's progress value.
 */
using UnityEngine;

public class UIScreenCareerOptions : UI
{
    public UIRootMain rootRef;
    public UICareerOptions optionsRef;

    public UI iconMotor;

    private bool boolTemp;

    private void Start()
    {
		iconMotor.VisiblePosition = iconMotor.transform.localPosition;
		// The hidden x is minus half the icon's width, in world units.
		iconMotor.HiddenPosition = new Vector3(-iconMotor.go2D.Width / 2 / iconMotor.go2D.PPU, iconMotor.transform.localPosition.y, iconMotor.transform.localPosition.z);
        iconMotor.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
	}

    private void HandleClick(UIButton btn)
    {
        switch (btn.label)
        {
            default: break;
        }
    }

    public void Show()
    {
        boolTemp = false;
        rootRef.CurrentScreen(this);

        rootRef.barTopRef.CurrentScreenType = UIBarTop.ScreenType.Checkpoint;

        optionsRef.Show();

        iconMotor.Show(true, 0.5f, 0, iTween.EaseType.easeInBack);

        // Options before val are done, the one at val is selected and later ones are not done: val
        // 1 gives done, selected, not done; val 3 marks all three done and selects none.
        int val = DataManager.Instance.GetCheckPointValue(DataStorage.getInstance().SelectedCheckpoint);
        for (int i = 0; i < 3; i++)
        {
            if (i < val) { optionsRef.options[i].IsDone = true; }
            else if (i == val) { optionsRef.options[i].IsSelected = true; }
            else { optionsRef.options[i].IsDone = false; }
        }
    }

    public void Hide()
    {
        optionsRef.Hide();
        iconMotor.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
    }
}
