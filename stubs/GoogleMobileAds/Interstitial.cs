// Stand-in for the AdMob SDK (GoogleMobileAds.Api) under AdMobManager: an interstitial loads at
// once, and showing it prints that it was shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = request != null; }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("Interstitial shown: " + adUnitId);
		}
	}
}
