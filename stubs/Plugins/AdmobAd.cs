// Stand-in for the AdMob ad service: remembers the ad id and that an interstitial is loaded; no network.
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;
	public string AdId { get; private set; }
	public bool InterstitialLoaded { get; private set; }

	public static AdmobAd Instance()
	{
		if (instance == null) instance = new AdmobAd();
		return instance;
	}

	public void Init(string adId)
	{
		AdId = adId;
	}

	public void LoadInterstitialAd()
	{
		InterstitialLoaded = true;
		Debug.Log("AdMob: interstitial loaded for " + AdId);
	}
}
