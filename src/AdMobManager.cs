using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Interstitial ads through AdMob. One instance survives scene loads; each shown ad loads the next.
/// </summary>
public class AdMobManager : MonoBehaviour {

	public static AdMobManager _AdMobInstance;
	InterstitialAd interstitial;

	void Awake () {
		if (_AdMobInstance == null) {
			_AdMobInstance = this;
			DontDestroyOnLoad (gameObject);
			RequestInterstitial ();
		} else {
			Destroy (gameObject);
		}
	}

	void RequestInterstitial () {
		interstitial = new InterstitialAd ("INTERSTITIAL_ID_PLACEHOLDER");
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void showInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			RequestInterstitial ();
		}
	}
}
