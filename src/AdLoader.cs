using UnityEngine;

public class AdLoader : MonoBehaviour {
	/// <summary>
	/// If it has failed or if it completed all
	/// </summary>
	bool isFinished = false, once;

	/// <summary>
	/// Ads Codes
	/// </summary>
	public static bool exist = false;
	public static string AdCode;
	public string setAdCode;
	public System.Collections.Generic.List<GameObject> adScenes = new System.Collections.Generic.List<GameObject>();

	private void Awake() {
		// An empty code deactivates the object, but AdCode is still set from it on the next line.
		if(setAdCode.Length == 0) {
			Debug.LogError("There is no ad code set up. Disabling self to prevent errors");
			this.gameObject.SetActive(false);
		}
		AdCode = setAdCode;
		//Once the ad has been loaded after the race, once prevents it from being loaded again.
		once = false;
	}

	public void Update() {
		// Needs an InGameManager on this same GameObject. The once flag limits this to one load
		// per component lifetime.
		isFinished = this.GetComponent<InGameManager>().raceIsDone;
		if(isFinished && !once) {
			once = true;
			LoadInterstitialAd();
		}
	}

	void OnLevelWasLoaded() {
		if(adScenes.Count > 0) {
			for(int i = 0; i < adScenes.Count; i++) {
				// Matches the scene name against each listed GameObject's name. Null entries are
				// skipped, and a duplicated name loads twice.
				if(adScenes[i] != null && Application.loadedLevelName == adScenes[i].name) {
					LoadInterstitialAd();
				}
			}
		}
	}
	
	/// <summary>
	/// Reads the static AdCode, so the last AdLoader to run Awake sets it for every caller.
	/// </summary>
	public static void LoadInterstitialAd() {
		//Initialized the ad to start showing ^^
		AdmobAd.Instance().Init(AdCode); //Ad ID
		//Make sure it's loaded so it will show at the perfect time
		AdmobAd.Instance().LoadInterstitialAd();
		print ("Loaded Interstitial ad"); //Print a message saying that it's ready to pop up some when the race is all over
	}

	void LoadInterstitialAd(float delay) {
		// Invoke finds the method by its name string, so renaming LoadInterstitialAd breaks this
		// without a compile error.
		Invoke("LoadInterstitialAd", delay);
	}
}
