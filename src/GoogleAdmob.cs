using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Interstitial ads. The callers run OnMouseDown and then OnMouseUp as one tap: show the ad that is
/// loaded, then load the next.
/// </summary>
public class GoogleAdmob : MonoBehaviour {
	public string adUnitId;
	IGoogleMobileAdsInterstitialClient interstitial;

	void Start () {
		interstitial = new InterstitialClient();
		interstitial.CreateInterstitialAd(adUnitId);
		interstitial.LoadAd(new AdRequest());
	}

	public void OnMouseDown () {
		if (interstitial.IsLoaded()) {
			interstitial.ShowInterstitial();
		}
	}

	public void OnMouseUp () {
		interstitial.LoadAd(new AdRequest());
	}
}
