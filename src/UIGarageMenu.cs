/*
 * Runs a side menu of four garage upgrade buttons that each open the upgrade panel on its matching
 * category. Start places the menu off-screen to the right and hides it. Show slides it back to its
 * stored visible position.
 */
using UnityEngine;

public class UIGarageMenu : UI {
	
	public UIRootGarage rootRef;
	
	public UIButton[] btnsRef;

	void Start () {
		VisiblePosition = transform.localPosition;
		// The hidden x is past the right edge by the menu's own width. For example, widths of 1024
		// and 256 at 100 PPU give 12.8.
		HiddenPosition = new Vector3 ((Camera2D.Instance.Screen2D.Width+go2D.Width) / Camera2D.Instance.PPU, transform.localPosition.y, transform.localPosition.z);
		Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
		// Only the first four entries are wired, so btnsRef needs at least four elements.
		for (int i=0; i<4; i++) {
			btnsRef [i].Click += HandleClick;		
		}
	}
	
	private void HandleClick (UIButton btn)
	{
		switch (btn.label) {
		case "wheels":
			rootRef.panelUpgradeRef.Show(UIPanelUpgrade.MenuButton.Wheels);
			break;
		case "turbo":
			rootRef.panelUpgradeRef.Show(UIPanelUpgrade.MenuButton.Turbo);
			break;
		case "air_filter":
			rootRef.panelUpgradeRef.Show(UIPanelUpgrade.MenuButton.AirFilter);
			break;
		case "nitro":
			rootRef.panelUpgradeRef.Show(UIPanelUpgrade.MenuButton.Nitro);
			break;
		}
	}

	public void Show () {
		Show (true, 0.5f, 0, iTween.EaseType.easeInBack);
	}
}
