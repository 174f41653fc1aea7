/*
 * Runs the garage's top bar, whose buttons open upgrade categories, toggle the color panel, or
 * leave for the Main scene. Start wires all six buttons, computes a hidden position above the
 * screen, and hides the bar. Leaving, by the back button or by Escape, fades out sound and screen
 * for one second and then loads Main. The isLeaving flag keeps that sequence from starting more
 * than once. OnDestroy unsubscribes the same six buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGarageTopBar : UI {
	
	public UIRootGarage rootRef;
	
	public UIButton btnBack;
	public UIButton btnWheels;
	public UIButton btnTurbo;
	public UIButton btnAir;
	public UIButton btnNos;
	public UIButton btnPaint;
	
	private bool isLeaving;
	
	void Start () {
		UIButton[] buttons = {btnBack, btnWheels, btnTurbo, btnAir, btnNos, btnPaint};
		foreach (UIButton button in buttons) {
			button.Click += HandleClick;
		}
		VisiblePosition = transform.localPosition;
		// The hidden y is the screen height plus the bar height, scaled by 1/100, which places the
		// bar above the top edge.
		HiddenPosition = new Vector3 (transform.localPosition.x, (Camera2D.Instance.Screen2D.Height+go2D.Height) / 100f, transform.localPosition.z);
		Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
	}
	
	private void HandleClick (UIButton btn) {
		switch (btn.label) {
		case "back":
			// Starts the same fade-and-load coroutine as the Escape key, once.
			if (!isLeaving) {
				isLeaving = true;
				StartCoroutine ("ILoadMain");
			}
			break;
			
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
		case "color":
			// The button acts as a toggle based on the color panel's current visibility.
			if (!rootRef.panelColorRef.IsVisible) {
				rootRef.panelColorRef.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
			} else {
				rootRef.panelColorRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			}
			break;
		}
	}
	
	void LateUpdate ()
	{
		// isLeaving makes Escape or back start the load only once.
		if (Input.GetKeyDown (KeyCode.Escape) && !isLeaving) {
			isLeaving = true;
			StartCoroutine ("ILoadMain");
		}
	}
	
	private IEnumerator ILoadMain ()
	{
		SoundManager.Instance.FadeOut ();
		FadeScreen.Instance.FadeIn (1f);
		// The wait matches the one-second fade so the scene changes only after the screen is
		// covered.
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("Main");
	}
	
	void OnDestroy ()
	{
		UIButton[] buttons = {btnBack, btnWheels, btnTurbo, btnAir, btnNos, btnPaint};
		foreach (UIButton button in buttons) {
			button.Click -= HandleClick;
		}
	}
}
