/*
 * Lays out and hides the career options at start and slides them in or out together. A click
 * clears every done option and then marks the clicked one as selected.
 */
using UnityEngine;

public class UICareerOptions : UI {
	
	public UICareerOption[] options;

	void Start(){
		string[] labels = new string[]{"1/2 km",
									   "1/3 km",
									   "1/4 km"};
		
		for(int i=0; i<options.Length; i++){
			options[i].Index = i;
			options[i].txtRacer.Text = "Race "+(i+1);
			// labels has three entries, so options may hold at most three.
			options[i].txtLaps.Text = labels[i];
			options[i].txtReward.Text = ""+DataManager.Instance.EasyReward.currency.dollars+" $";

			options[i].btnRef.Click += HandleClick;
			
			options[i].VisiblePosition = options[i].transform.localPosition;
			// The hidden x is minus the option's width in units, placing it one width left of the
			// origin.
			options[i].HiddenPosition = new Vector3(- options[i].go2D.Width / options[i].go2D.PPU, 
									              			options[i].transform.localPosition.y,
									              			options[i].transform.localPosition.z);

			options[i].Hide (false, 0.25f, 0, iTween.EaseType.easeOutBack);
		}
	}

	public void Show(){
		for(int i=0; i<options.Length; i++){
			options[i].Show(true, 0.5f, 0, iTween.EaseType.easeInBack);
		}
	}

	public void Hide(){
		for(int i=0; i<options.Length; i++){
			options[i].Hide(true, 0.25f, 0, iTween.EaseType.easeOutBack);
		}
	}

	void HandleClick (UIButton btn)
	{
		// The clicked option is assigned last, so its index is the one SelectedOption keeps. btn
		// must sit on the same GameObject as its UICareerOption.
		foreach(UICareerOption o in options){
			if(o.IsDone){
				o.IsSelected = false;
			}
		}
		btn.GetComponent<UICareerOption>().IsSelected = true;
	}

	void OnDestroy(){
		foreach(UICareerOption o in options){
			o.btnRef.Click -= HandleClick;
		}
	}
}
