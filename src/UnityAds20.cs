using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video through Unity Ads: a finished video pays reward_value coins; the level's video
/// also raises reward_popup, which LevelCameraMoving shows. One instance survives scene loads.
/// </summary>
public class UnityAds20 : MonoBehaviour {

	public static UnityAds20 _UnityAdInstance;
	public static bool reward_popup;
	public static int reward_value = 50;

	void Awake () {
		if (_UnityAdInstance == null) {
			_UnityAdInstance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		// LevelDestroy.WatchVideo asks for the video through this flag.
		if (LevelDestroy.unity_video_ads) {
			LevelDestroy.unity_video_ads = false;
			ShowRewardedAd (true);
		}
	}

	public void ShowRewardedAd () {
		ShowRewardedAd (false);
	}

	void ShowRewardedAd (bool popup) {
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions { resultCallback = result => HandleShowResult (result, popup) };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	void HandleShowResult (ShowResult result, bool popup) {
		if (result == ShowResult.Finished) {
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + reward_value);
			if (popup) {
				reward_popup = true;
			}
		}
	}
}
