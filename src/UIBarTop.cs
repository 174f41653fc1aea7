/*
 * Runs the top bar of the main menu. In Start each button records its laid-out position as visible
 * and gets an off-screen hidden one, and the arrow, buy and start buttons and the bar itself are
 * then hidden without motion. Every button feeds one click handler that switches on the button's
 * label. Setting CurrentScreenType swaps the shop, sound and exit set for the prev, next and start
 * set, and the prev and next clicks read that same type to pick which of the root's screens to
 * hide and which to show. The start-race, showroom and quit paths fade sound and screen, wait,
 * then load a scene or quit.
 */
using UnityEngine;
using System.Collections;

public class UIBarTop : UI
{
	public UIRootMain rootRef;
	
	public UIButton btnSound;
	public UIButton btnShop;
	public UIButton btnExit;

	public UIButton btnPrev,btnNext;
	
	public UIButton btnBuy,btnStart;

	public Sprite[] sprites;

	/// <summary>
	/// ShowArrowBtns and the prev and next branches of HandleClick both read this, so it must hold
	/// the screen now on view.
	/// </summary>
	private ScreenType _cScreenType;
	
	public enum ScreenType{
		Main,Race,Map,Checkpoint,SelectionCar
	}

	public ScreenType CurrentScreenType
	{
		set{
			// The field is stored before ShowArrowBtns runs because that method reads it to decide
			// whether Next and Start appear; only Main brings back shop, sound and exit.
			this._cScreenType = value;

			if(value == ScreenType.Race ||
			   value == ScreenType.Map ||
			   value == ScreenType.Checkpoint ||
			   value == ScreenType.SelectionCar){
				ShowArrowBtns();
			}else{
				HideArrowBtns();
			}
		}
		get{ return this._cScreenType; }
	}

	void Start(){
		btnShop.VisiblePosition = btnShop.transform.localPosition;
		// Hidden positions move a button half a screen width, divided by 100, left or right of
		// centre, keeping y and z. With a screen width of 800 that is x = -4 for shop and prev and
		// x = 4 for the others.
		btnShop.HiddenPosition = new Vector3 (- (Camera2D.Instance.Screen2D.Width/2) / 100,
		                                       btnShop.transform.localPosition.y,
		                                       btnShop.transform.localPosition.z);
		
		btnSound.VisiblePosition = btnSound.transform.localPosition;
		btnSound.HiddenPosition = new Vector3(Camera2D.Instance.Screen2D.Width/2 /100,
		                                       btnSound.transform.localPosition.y,
		                                       btnSound.transform.localPosition.z);

		btnExit.VisiblePosition = btnExit.transform.localPosition;
		btnExit.HiddenPosition = new Vector3(Camera2D.Instance.Screen2D.Width/2 /100,
		                                      btnExit.transform.localPosition.y,
		                                      btnExit.transform.localPosition.z);
		
		btnPrev.VisiblePosition = btnPrev.transform.localPosition;
		btnPrev.HiddenPosition = new Vector3(- (Camera2D.Instance.Screen2D.Width/2) /100, 
		                                      btnPrev.transform.localPosition.y,
		                                      btnPrev.transform.localPosition.z);
		
		btnNext.VisiblePosition = btnNext.transform.localPosition;
		btnNext.HiddenPosition = new Vector3(Camera2D.Instance.Screen2D.Width/2/100, 
		                                      btnNext.transform.localPosition.y,
		                                      btnNext.transform.localPosition.z);
		
		btnBuy.VisiblePosition = btnBuy.transform.localPosition;
		btnBuy.HiddenPosition = new Vector3(Camera2D.Instance.Screen2D.Width/2/100, 
		                                      btnBuy.transform.localPosition.y,
		                                      btnBuy.transform.localPosition.z);

		btnStart.VisiblePosition = btnStart.transform.localPosition;
		btnStart.HiddenPosition = new Vector3(Camera2D.Instance.Screen2D.Width/2/100,
		                                     btnStart.transform.localPosition.y,
		                                     btnStart.transform.localPosition.z);
		
		// Passing false places these buttons at their hidden positions straight away, so they
		// begin off screen.
		btnPrev.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnNext.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnBuy.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnStart.Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
		
		// The sound button starts in the state the last scene left the sound in.
		if(!DataStorage.getInstance().IsSoundActive){
			btnSound.label = "sound_off";
			btnSound.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = sprites[1];
		}
		btnSound.Click += HandleClick;
		btnShop.Click += HandleClick;
		btnExit.Click += HandleClick;
	
		btnPrev.Click += HandleClick;
		btnNext.Click += HandleClick;
		
		btnBuy.Click += HandleClick;
		btnStart.Click += HandleClick;
		
		VisiblePosition = transform.localPosition;
		// The whole bar hides above the screen at screen height plus its own height, divided by
		// its PPU, so its lower edge clears the top.
		HiddenPosition = new Vector3(transform.localPosition.x,
		                             (Camera2D.Instance.Screen2D.Height+go2D.Height)/go2D.PPU,
		                             transform.localPosition.z
		                             );
		Hide(false, 0.25f, 0, iTween.EaseType.easeOutBack);
	}

	public void Show(){
		Show (true, 0.5f, 0, iTween.EaseType.easeInBack);
	}
	
	void HandleClick (UIButton btn)
	{
		// The branch is chosen by label, so a button does nothing here unless its label matches
		// one of these strings.
		switch(btn.label)
		{
		case "free_rp":
			AdSystem.Instance.showAdd();
			break;
		case "sound_on":
			// Flipping the label sends the next click to the opposite branch. sprites[0] is the on
			// icon and sprites[1] the off icon, and the stored flag lets Start restore the same
			// icon.
			btn.label = "sound_off";
			btnSound.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = sprites[1];
			SoundManager.Instance.SoundOff();
			DataStorage.getInstance().IsSoundActive = false;
			break;
		case "sound_off":
			btn.label = "sound_on";
			btnSound.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = sprites[0];
			SoundManager.Instance.SoundOn();
			DataStorage.getInstance().IsSoundActive = true;
			break;
		case "shop":
			// Shop opens the in-app panel and hides this bar, the bottom bar and the main screen;
			// UIRootMain shows those three again when the panel raises CloseWindow.
			rootRef.panelInAppRef.tempBool = true;
			
			rootRef.panelInAppRef.Show();
			
			Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			rootRef.barButtomRef.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			rootRef.sMainRef.Hide();
			Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			break;
		case "exit":
			// Sound and screen fade first, and IQuit waits 1.5 s so the fade can play before the
			// application quits.
			SoundManager.Instance.FadeOut();
			FadeScreen.Instance.FadeIn();
			StartCoroutine("IQuit");
			break;
		case "buy":
			StartCoroutine("IGoToShowroom");
			break;
		case "prev":
			// Next is disabled for 0.5 s so a quick second tap can't move forward during this
			// change. Going back walks Race to Main, Map to Race, Checkpoint to Map, and car
			// selection to Checkpoint in career mode or to Race otherwise.
			StartCoroutine(DisableNext());
			if(_cScreenType == ScreenType.Race){
				rootRef.sRaceRef.Hide();
				rootRef.sMainRef.Show();
			}else if(_cScreenType == ScreenType.Map){
				rootRef.sMapRef.Hide();
				rootRef.sRaceRef.Show();
			}else if(_cScreenType == ScreenType.Checkpoint){
				rootRef.sCheckpointRef.Hide();
				rootRef.sMapRef.Show();
			}else if(_cScreenType == ScreenType.SelectionCar){
				rootRef.sCarRef.Hide();
				
				if(DataStorage.getInstance().RaceType == DataStorage.EnumRaceType.Career){
					rootRef.sCheckpointRef.Show();
				}else{
					rootRef.sRaceRef.Show();
				}
			}
			break;
		case "next":
			// Forward goes from Map to Checkpoint, or to the purchase panel when no races are
			// left, and from Checkpoint to car selection. On car selection it only swaps this Next
			// button for Start. Race has no branch because ShowArrowBtns keeps Next hidden there.
			StartCoroutine(DisablePrev());
			if(_cScreenType == ScreenType.Map){
				rootRef.sMapRef.Hide(); 
				if(DataManager.Instance.racesLeft() > 0){
					rootRef.sCheckpointRef.Show();
				}else{
					rootRef.panelInAppRef.Show();
				}

			}else if(_cScreenType == ScreenType.Checkpoint){
				rootRef.sCheckpointRef.Hide();
				rootRef.sCarRef.Show();
			}else if(_cScreenType == ScreenType.SelectionCar){
				btnStart.Show (true, 0.25f, 0, iTween.EaseType.easeInBack);
				btn.Hide (true, 0.25f, 0, iTween.EaseType.easeOutBack);
			}
			break;
		case "start":
			StartCoroutine("StartRace");
			rootRef.sCarRef.Hide();
			break;
		}
	}

	public void ShowArrowBtns(){
		btnShop.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnSound.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnExit.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		
		btnPrev.Show (true, 0.25f, 0, iTween.EaseType.easeInBack);
		
		// Next stays hidden on Race and on car selection, and Start appears only on car selection.
		if(_cScreenType == ScreenType.Race ||
		   _cScreenType == ScreenType.SelectionCar){
			btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		}else{
			btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		}
		
		if(_cScreenType == ScreenType.SelectionCar){
			btnStart.Show (true, 0.25f, 0, iTween.EaseType.easeInBack);
		}else{
			btnStart.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		}
	}

	/// <summary>
	/// Buy and Start are left where they are; only the arrows hide.
	/// </summary>
	public void HideArrowBtns(){
		btnShop.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		btnSound.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		btnExit.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		
		btnPrev.Hide (true, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
	}

	/// <summary>
	/// Each coroutine turns a button off for 0.5 s and is started by the opposite arrow's click, so
	/// the two arrows can't fire back to back.
	/// </summary>
	IEnumerator DisablePrev(){
		btnPrev.Enable = false;
		yield return new WaitForSeconds(0.5f);
		btnPrev.Enable = true;
	}
	
	IEnumerator DisableNext(){
		btnNext.Enable = false;
		yield return new WaitForSeconds(0.5f);
		btnNext.Enable = true;
	}
	
	IEnumerator StartRace(){
		// The chosen car index is saved before the scene changes.
		DataStorage.getInstance().SelectedCarIndex = CarManager.Instance.CurrentCar.Index;
		
		SoundManager.Instance.FadeOut();
		FadeScreen.Instance.FadeIn ();
		yield return new WaitForSeconds(1.0f);
		
		// Random.Range with int bounds excludes the upper bound, so the scene is Map1, Map2 or
		// Map3.
		DataStorage.getInstance().LoadScene("Map"+Random.Range(1,4));
	}
		
	IEnumerator IGoToShowroom(){
		DataStorage.getInstance().SelectedCarIndex = CarManager.Instance.CurrentCar.Index;	
		SoundManager.Instance.FadeOut();
		FadeScreen.Instance.FadeIn (1.0f);
		yield return new WaitForSeconds(1.0f);		
		DataStorage.getInstance().LoadScene("Showroom");
	}
	
	void OnDestroy(){
		btnSound.Click -= HandleClick;
	}

	IEnumerator IQuit ()
	{
		yield return new WaitForSeconds(1.5f);
		Debug.Log("quit app");
		Application.Quit();
	}
}
