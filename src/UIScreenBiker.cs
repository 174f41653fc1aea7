/*
 * Runs the biker picker. At start the two arrows, the OK button and the label get off-screen
 * hidden positions and are hidden without motion. Show and Hide slide them all together and also
 * show or hide the bikers through BikerManager. Arrow clicks step through the bikers and hide the
 * arrow at either end of the list. OK saves the chosen biker and opens the top bar, bottom bar and
 * main screen.
 */
using UnityEngine;

public class UIScreenBiker : UI {
	
	public UIRootMain rootRef;
	public UIButton btnPrev;
	public UIButton btnNext;
	public UIButton btnOk;
	
	public UI labelTxt;

	void Start(){
		
		btnPrev.VisiblePosition = btnPrev.transform.localPosition;
		// Prev hides left by its own width, and Next sits just past the right edge by screen width
		// plus its own width.
		btnPrev.HiddenPosition = new Vector3(-btnPrev.go2D.Width / btnPrev.go2D.PPU, 
		                                    btnPrev.transform.localPosition.y,
		                                    btnPrev.transform.localPosition.z);
		btnPrev.Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnPrev.Click += HandleClick;

		btnNext.VisiblePosition = btnNext.transform.localPosition;
		btnNext.HiddenPosition = new Vector3((Camera2D.Instance.Screen2D.Width + btnNext.go2D.Width) / btnNext.go2D.PPU, 
                                    btnNext.transform.localPosition.y,
                                    btnNext.transform.localPosition.z);
		btnNext.Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnNext.Click += HandleClick;
			
		btnOk.VisiblePosition = btnOk.transform.localPosition;
		// OK hides below by its height over 100, and the label above the top edge.
		btnOk.HiddenPosition = new Vector3(btnOk.transform.localPosition.x, 
                                    -btnOk.go2D.Height/ 100, 
                                    btnOk.transform.localPosition.z);
		btnOk.Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnOk.Click += HandleClick;
		
		labelTxt.VisiblePosition = labelTxt.transform.localPosition;
		labelTxt.HiddenPosition = new Vector3(labelTxt.transform.localPosition.x, 
                                      (Camera2D.Instance.Screen2D.Height + labelTxt.go2D.Height)/ 100, 
                                      labelTxt.transform.localPosition.z);
		labelTxt.Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
	}
	
	public void Show(){
		btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		btnPrev.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		btnOk.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		
		labelTxt.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
		
		BikerManager.Instance.Show();
	}
	
	public void Hide(){
		btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnPrev.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		btnOk.Hide (true, 0.25f, 0, iTween.EaseType.easeOutBack);
		
		labelTxt.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		
		BikerManager.Instance.Hide();
	}
		
	void HandleClick (UIButton btn)
	{	
		// Moving left always reveals Next, and Prev hides once BikerManager reports index 0.
		// Moving right does the same at the last index, bikers.Length - 1.
		if(btn.label == "left"){	
			btnNext.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
			if(BikerManager.Instance.Prev() == 0){
				btnPrev.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			}
		}
		
		if(btn.label == "right"){
			btnPrev.Show(true, 0.25f, 0, iTween.EaseType.easeInBack);
			
			if(BikerManager.Instance.Next() == BikerManager.Instance.bikers.Length-1){
				btnNext.Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
			}
		}
		
		if(btn.label == "ok"){
			// UIRootMain opens this picker at start only while SelectedBiker is -1, so storing an
			// index here makes it open the main menu instead.
			DataManager.Instance.SelectedBiker = BikerManager.Instance.CurrentBiker.Index;
			
			rootRef.barTopRef.Show();
			rootRef.barButtomRef.Show();
			rootRef.sMainRef.Show();
			
			Hide();
		}
	}
		
	void OnDestroy(){
		btnPrev.Click -= HandleClick;
		btnNext.Click -= HandleClick;
		btnOk.Click -= HandleClick;
	}
}
