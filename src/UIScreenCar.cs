/*
 * Runs the car selection screen. Its left and right arrows step through cars via CarManager, and
 * the current car decides whether the top bar shows Buy or Start. Show activates the object, tells
 * the root and the top bar which screen is up, and picks Buy or Start from whether the current car
 * is acquired. After each change ShowArrows hides the arrows and the bar's Prev, waits one second,
 * then shows only the arrows that lead to another car.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIScreenCar : UI {
	
	public UIRootMain rootRef;
		
	public UIText btnText;
	public UIButton[] btnsRef;

	public string lastScreen = string.Empty;

	private GameObject cCar;
	private bool boolTemp;
	
	void Start(){
		// Only the first two buttons get hidden positions here, left just off the left side and
		// right just past the right edge, so btnsRef needs at least two entries.
		btnsRef[0].HiddenPosition = new Vector3(-btnsRef[0].go2D.Width / btnsRef[0].go2D.PPU,
		                                         btnsRef[0].transform.localPosition.y,
		                                         btnsRef[0].transform.localPosition.z);
		
		btnsRef[1].HiddenPosition = new Vector3((Camera2D.Instance.Screen2D.Width + btnsRef[1].go2D.Width) / btnsRef[1].go2D.PPU,
		                                         btnsRef[1].transform.localPosition.y,
		                                         btnsRef[1].transform.localPosition.z);
		
		for(int i=0; i<btnsRef.Length; i++){
			
			btnsRef[i].VisiblePosition = btnsRef[i].transform.localPosition;			
			btnsRef[i].Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
			btnsRef[i].Click += HandleClick;
		}
	}
	
	void HandleClick (UIButton btn)
	{	
		// The bar's Prev hides at once and ShowArrows brings it back a second later, so it can't
		// be pressed while the car changes.
		rootRef.barTopRef.btnPrev.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		
		switch(btn.label)
		{
		case "left":
			// The returned flag picks Start when true and Buy when false, as IsAcquired does in
			// Show.
			bool btnState = CarManager.Instance.ChangeSelectedCar(CarManager.Direction.Prev, -1);
			StartCoroutine(IChangeBtn(btnState));	
			StartCoroutine("ShowArrows");
			
			break;
		case "right":			
			btnState = CarManager.Instance.ChangeSelectedCar(CarManager.Direction.Next, -1);			
			StartCoroutine(IChangeBtn(btnState));	
			StartCoroutine("ShowArrows");
			
			break;
		}
	}

	IEnumerator IChangeBtn (bool state)
	{
		// A zero wait still yields, so the swap happens on the next frame.
		yield return new WaitForSeconds(0);
		
		if(state){
			rootRef.barTopRef.btnBuy.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			rootRef.barTopRef.btnStart.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);		
		}else{
			rootRef.barTopRef.btnBuy.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
			rootRef.barTopRef.btnStart.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		}
	}

	public void Show(){
		// The object is activated first because Unity can't start coroutines on an inactive
		// GameObject.
		gameObject.SetActive(true);

		boolTemp = false;
		
		rootRef.CurrentScreen(this);
		// Setting this type makes the top bar show Start; IChangeBtn then swaps it for Buy if the
		// car is not acquired.
		rootRef.barTopRef.CurrentScreenType = UIBarTop.ScreenType.SelectionCar;
		CarManager.Instance.ChangeSelectedCar(CarManager.Direction.None, -1);
		
		DataStorage.getInstance().SelectedColor = CarManager.Instance.CurrentCar.ColorCar;
		
		StartCoroutine(IChangeBtn(CarManager.Instance.CurrentCar.IsAcquired));
		// ShowArrows hides both arrows before its first yield, so the loop below slides them in
		// again until the one-second check decides which stay.
		StartCoroutine("ShowArrows");

		for(int i=0; i<2; i++){			
			btnsRef[i].Show(true, 0.5f, 0, iTween.EaseType.easeInBack);
		}
	}

	IEnumerator ShowArrows ()
	{
		btnsRef[0].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnsRef[1].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		
		yield return new WaitForSeconds(1f);
		
		rootRef.barTopRef.btnPrev.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		
		// At index 0 only the right arrow shows, at the last index only the left one, and both
		// show anywhere in between.
		if(CarManager.Instance.CurrentCarIndex == 0){
			btnsRef[0].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			btnsRef[1].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
			
		}else if(CarManager.Instance.CurrentCarIndex == CarManager.Instance.cars.Length-1){
			btnsRef[0].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
			btnsRef[1].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			
		}else{
			
			btnsRef[0].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
			btnsRef[1].Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		}
	}

	public void Hide(){
		CarManager.Instance.HideSelectedCar();
		
		rootRef.barTopRef.btnBuy.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		
		for(int i=0; i<btnsRef.Length; i++){
			btnsRef[i].Hide(true, 0.3f, 0, iTween.EaseType.easeOutBack);
		}

		// Deactivating stops this object's coroutines, so a pending ShowArrows won't bring back
		// the arrows or the bar's Prev.
		gameObject.SetActive(false);
	}
	
	void OnDestroy(){
		for(int i=0; i<btnsRef.Length; i++){		
			btnsRef[i].Click -= HandleClick;
		}
	}
}
