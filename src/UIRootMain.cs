/*
 * Holds every menu screen and bar. At start it opens either the biker picker or the main menu, it
 * restores the main menu when the purchase panel closes, and it passes screen changes on to
 * ScreenChanged subscribers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRootMain : MonoBehaviour {

	public delegate void screenChanged(UI uiScreen);
	public event screenChanged ScreenChanged;
	
	public UIBarTop barTopRef;
	public UIBarBottom barButtomRef;
	public UIScreenBiker sBikerRef;
	public UIScreenMain sMainRef;
	public UIScreenRace sRaceRef;
	public UIScreenMap sMapRef;
	public UIScreenCareerOptions sCheckpointRef;
	public UIScreenCar sCarRef;
	public UIPanelInAppPurchase panelInAppRef;

	// Use this for initialization
	IEnumerator Start () {
		// The short wait lets the screens' own Start methods record their positions and hide
		// before anything is shown.
		yield return new WaitForSeconds(0.1f);

		// -1 means no biker has been chosen.
		if(DataManager.Instance.SelectedBiker == -1){
			sBikerRef.Show();
		}else{
			barTopRef.Show();
			barButtomRef.Show();
			sMainRef.Show();
		}

		panelInAppRef.CloseWindow += HandleCloseWindow;
	}

	void HandleCloseWindow ()
	{
		barTopRef.Show();
		barButtomRef.Show();
		sMainRef.Show();
	}
	
	public void CurrentScreen(UI uiScreen)
	{
		// Null when nothing has subscribed, so the call is skipped.
		if(ScreenChanged != null)
		{
			ScreenChanged(uiScreen);
		}
	}
	
	void OnDestroy(){
		
		panelInAppRef.CloseWindow -= HandleCloseWindow;
	}
}
