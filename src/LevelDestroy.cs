/*
 * Runs one level's HUD and end-of-level flow. Start looks up the level's target score from a
 * per-mode table keyed by the stored mode and select_level, caches the UI labels, and starts the
 * music when sound is on. Each frame, Update first drives the start countdown from
 * LevelCameraMoving.delay. Once LevelCameraMoving.loading_wait is set, it ticks the level timer
 * and copies scores, bullets and coins into labels. When the camera's level_complete_tween or the
 * bombing object's level_failed_tween turns on, Update opens the matching result board once and
 * writes best score, unlock progress and rewards to PlayerPrefs. The public methods are button
 * handlers that reload or switch scenes, pause, share, or spend a booster.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelDestroy : MonoBehaviour {
	/// <summary>
	/// Set to true on every frame after loading_wait is set, and set back to false only by Start.
	/// </summary>
	public static bool _countDownStart;
	/// <summary>
	/// Lets WatchVideo act once per scene load; Start sets it back to true.
	/// </summary>
	public static bool _oneClickWatchVideo;
	string minutes;
	string seconds;
	/// <summary>
	/// Assigned only inside the level tables in Start, so a mode or level missing from them keeps
	/// whatever value this static held before, because statics outlive scene loads.
	/// </summary>
	public static int hittingTargetScore;
	public UILabel _failTarget;
	public UILabel _cmpltTarget;
	public UILabel your_Score;
	public UILabel your_score_val_cmplt;
	public UILabel stickman_count_value;
	public UILabel your_score_val_fail;
	public UILabel bullet_value;
	public UILabel booster_value;
	public UILabel[] ts;
	public static bool soundPause;
	public static bool coining_invisible;
	string subject = "Stickman Dismount and Annihilate";
	string body = "https://play.google.com/store/apps/details?id=com.example.dismountgame";
	int mm;
	int cc;
	int complete_board_shown;
	string meter_score;
	UILabel score;
	int player_pos;
	int count;
	/// <summary>
	/// aa holds elapsed seconds on the level timer and ab the seconds left. Update recomputes ab
	/// only on timed levels, so on other levels ab keeps its earlier value.
	/// </summary>
	public float aa;
	public float ab;
	string sec;
	UILabel sec_val_complet;
	UILabel sec_val_failed;
	UILabel watch_time;
	UILabel lvl_coin;
	UILabel total_coin;
	UILabel lvl_cmplt_distance;
	GameObject bomb;
	public GameObject lvl_distance_cover;
	private AudioSource audios;
	UILabel lvl_distance_cover_label;
    public ParticleSystem cracker1;
    public ParticleSystem cracker2;
	public GameObject count_down;
	public GameObject pic;
	UISprite go_pic;
	public UILabel numbering;
	int failed_board_shown;
	GameObject lvl_complete_board;
	GameObject lvl_failed_board;
	GameObject reward_pop;
	TweenPosition reward_tween;
	GameObject pauseButtonPosition;
	public static bool unity_video_ads;
	GameObject Playingcar;
	public UISprite boost_meter;
	public static float boost_duration;

	// Use this for initialization
	void Start () {
		// These statics persist across scene loads, so each one is reset here so every level
		// starts from the same state.
		_oneClickWatchVideo = true;
		_countDownStart = false;
		bomb = GameObject.FindWithTag ("bombing");
		print ("u jjjjjjjj ====="+SceneManager.GetActiveScene().buildIndex);
		player_pos = 0;
		boost_duration = 0;

		your_Score = GameObject.Find ("Your_Score_value").GetComponent<UILabel>();
		your_score_val_cmplt = GameObject.Find ("your_score_val_cmplt").GetComponent<UILabel>();
		your_score_val_fail = GameObject.Find ("your_score_val_fail").GetComponent<UILabel>();
		stickman_count_value = GameObject.Find ("stickman_count_value").GetComponent<UILabel>();
		boost_meter = GameObject.Find ("Booster_fill").GetComponent<UISprite> ();
		bullet_value = GameObject.Find ("bullet_value").GetComponent<UILabel>();
		booster_value = GameObject.Find ("booster_value").GetComponent<UILabel>();
		booster_value.text = ""+PlayerPrefs.GetInt("Total_BOOSTER");

		// The target score is chosen by mode and then select_level. The mode 1 table has cases 1
		// to 28 and the mode 2 table has cases 1 to 12.
		if (PlayerPrefs.GetInt ("mode") == 1) {
			switch (PlayerPrefs.GetInt ("select_level")) {
			case 1:
				hittingTargetScore = 330;
				break;
			case 2:
				hittingTargetScore = 200;
				break;
			case 3:
				hittingTargetScore = 350;
				break;
			case 4:
				hittingTargetScore = 700;
				break;
			case 5:
				hittingTargetScore = 1000;
				break;
			case 6:
				hittingTargetScore = 600;
				break;
			case 7:
				hittingTargetScore = 900;
				break;
			case 8:
				hittingTargetScore = 600;
				break;
			case 9:
				hittingTargetScore = 1000;
				break;
			case 10:
				hittingTargetScore = 800;
				break;
			case 11:
				hittingTargetScore = 900;
				break;
			case 12:
				hittingTargetScore = 800;
				break;
			case 13:
				hittingTargetScore = 1600;
				break;
			case 14:
				hittingTargetScore = 650;
				break;
			case 15:
				hittingTargetScore = 700;
				break;
			case 16:
				hittingTargetScore = 1000;
				break;
			case 17:
				hittingTargetScore = 500;
				break;
			case 18:
				hittingTargetScore = 0;
				break;
			case 19:
				hittingTargetScore = 600;
				break;
			case 20:
				hittingTargetScore = 800;
				break;
			case 21:
				hittingTargetScore = 820;
				break;
			case 22:
				hittingTargetScore = 500;
				break;
			case 23:
				hittingTargetScore = 700;
				break;
			case 24:
				hittingTargetScore = 600;
				break;
			case 25:
				hittingTargetScore = 1000;
				break;
			case 26:
				hittingTargetScore = 900;
				break;
			case 27:
				hittingTargetScore = 1100;
				break;
			case 28:
				hittingTargetScore = 1000;
				break;
			}
		}
		if (PlayerPrefs.GetInt ("mode") == 2) {
			switch (PlayerPrefs.GetInt ("select_level")) {
			case 1:
				hittingTargetScore = 1000;
				break;
			
			case 2:
				hittingTargetScore = 900;
				break;
			
			case 3:
				hittingTargetScore = 1200;
				break;
			
			case 4:
				hittingTargetScore = 1500;
				break;
			
			case 5:
				hittingTargetScore = 1200;
				break;
			
			case 6:
				hittingTargetScore = 1000;
				break;
			
			case 7:
				hittingTargetScore = 900;
				break;
			
			case 8:
				hittingTargetScore = 900;
				break;
			
			case 9:
				hittingTargetScore = 1000;
				break;
			
			case 10:
				hittingTargetScore = 1500;
				break;
			
			case 11:
				hittingTargetScore = 0;
				break;
			
			case 12:
				hittingTargetScore = 1000;
				break;
			}
		}
		// The same target is written to the HUD and to both result boards so all three show one
		// value.
		GameObject.Find ("Target_Score_value").GetComponent<UILabel> ().text = ""+hittingTargetScore;
		_failTarget.text = ""+hittingTargetScore;
		_cmpltTarget.text = ""+hittingTargetScore;
		unity_video_ads = false;
		soundPause = false;
		Playingcar = GameObject.FindWithTag ("playercar");
		reward_tween = GameObject.Find ("reward_msg").GetComponent<TweenPosition> ();

		complete_board_shown = 0;
        go_pic = pic.GetComponent<UISprite>();
        numbering = count_down.GetComponent<UILabel>();

		coining_invisible = false;
		failed_board_shown = 0;
		go_pic = pic.GetComponent<UISprite>();
		lvl_complete_board = GameObject.FindWithTag ("lvl_complete_board");
		lvl_failed_board = GameObject.FindWithTag ("lvl_failed_board");
        audios = GetComponent<AudioSource>();
        // Music starts only when the stored sound setting is exactly "on" and the source is not
        // already playing.
        if (!audios.isPlaying && PlayerPrefs.GetString("sound") == "on")
        {
            audios.Play();
        }
        GameObject.FindWithTag ("lvl_failed_board");

		score = GameObject.FindWithTag ("lvl_distance").GetComponent<UILabel>();
		sec_val_complet = GameObject.FindWithTag ("lvl_complete_time").GetComponent<UILabel>();
		sec_val_failed = GameObject.FindWithTag ("lvl_time").GetComponent<UILabel>();
		watch_time = GameObject.FindWithTag ("watch_time").GetComponent<UILabel>();
		lvl_distance_cover_label = lvl_distance_cover.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Countdown example: with delay 1.0, _num is 2.3 and shows "2". Once delay passes 2.3,
		// _num drops below 1, the int cast gives 0 and the label shows "GO".
		if(!LevelCameraMoving.loading_wait && count_down.activeInHierarchy)
		{
			float _num = 3.3f-LevelCameraMoving.delay;
			if((int)_num <= 0)
				numbering.text = "GO";
			else
				numbering.text = _num.ToString("0");
			// The fill runs from 1 at delay 0 down to 0 at delay 2.9 and is clamped outside that
			// range; at delay 1.45 it is 0.5.
			go_pic.fillAmount = Mathf.InverseLerp(2.9f, 0, LevelCameraMoving.delay);
		}
		else if(count_down.activeInHierarchy)
		{
			// After loading_wait is set, the countdown objects are hidden once. The
			// activeInHierarchy test keeps this branch from running again on later frames.
			count_down.SetActive(false);
			pic.SetActive(false);
		}
		if (LevelCameraMoving.loading_wait) {

			bullet_value.text = ""+PlayerPrefs.GetInt("Total_BULLETS");

			// The timer advances only while neither result flag is set and ab is not negative.
			// Because aa grows before ab is recomputed, ab can dip just below zero on one frame,
			// and then aa stops for good.
			if((!GameObject.Find("Main Camera").GetComponent<LevelCameraMoving>().level_complete_tween && !GameObject.FindWithTag("bombing").GetComponent<LevelEggCollider>().level_failed_tween) && ab>=0)
			{
				aa += Time.deltaTime;
			}
			// Only the listed levels are timed. Example for case 3: with aa at 10.4, ab is 64.6,
			// minutes is Floor(1.08) shown as "01", and seconds is 4.6 rounded by the "00" format
			// to "05", so the label reads "01 : 05".
			if (PlayerPrefs.GetInt ("mode") == 1) {
				switch (PlayerPrefs.GetInt ("select_level")) {
				case 3:
					ab = 75-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 5:
					ab = 85-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 8:
					ab = 60-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 10:
					ab = 100-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 12:
					ab = 70-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 15:
					ab = 130-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 18:
					// This level shows plain whole seconds instead of minutes and seconds; with aa
					// at 7.6, ab is 12.4 and the label reads "12".
					ab = 20-aa;
					watch_time.text = "" + ab.ToString("0");
					break;
				case 19:
					ab = 80-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 22:
					ab = 90-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				}
			}
			if (PlayerPrefs.GetInt ("mode") == 2) {
				switch (PlayerPrefs.GetInt ("select_level")) {
				case 1:
					ab = 75-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 5:
					ab = 100-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 9:
					ab = 50-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				case 11:
					ab = 70-aa;
					minutes = Mathf.Floor (ab / 60).ToString ("00");
					seconds = (ab % 60).ToString ("00");
					watch_time.text = "" + minutes + " : " + seconds;
					break;
				}
			}
			_countDownStart = true;
			your_Score.text = ""+DetactCollisionStickman.hittedSpeedScore;
			mm = Mathf.Abs (player_pos/5);
			// The best score is stored under a key made from the build index written as a string,
			// and is shown here each frame.
			lvl_distance_cover_label.text = ""+PlayerPrefs.GetInt(""+SceneManager.GetActiveScene ().buildIndex);
			total_coin = GameObject.FindWithTag ("lvl_complete_total_coin").GetComponent<UILabel> ();
			total_coin.text = ""+PlayerPrefs.GetInt ("total_coin");

			// complete_board_shown makes this win block run only once per scene load. Without it,
			// coins, bullets and the level unlock would be granted every frame while the complete
			// tween flag stays set.
			if (Camera.main.GetComponent<LevelCameraMoving> ().level_complete_tween && complete_board_shown == 0) {
                cracker1.Play();
                cracker2.Play();
				GameObject.FindWithTag ("blacky").GetComponent<TweenAlpha>().PlayForward ();
				lvl_coin = GameObject.FindWithTag ("lvl_complete_coin").GetComponent<UILabel>();
				// The level coin count is copied from the text of the collect_L_coin label, not
				// from a stored number.
				lvl_coin.text = "" + GameObject.Find ("collect_L_coin").GetComponent<UILabel> ().text;
				your_score_val_cmplt.text = ""+DetactCollisionStickman.hittedSpeedScore;
				lvl_cmplt_distance = GameObject.FindWithTag ("lvl_complete_distance").GetComponent<UILabel> ();

				// In mode 1 the build index serves as the level number for unlocks; in mode 2,
				// further down, select_level does instead.
				int next_lvl = SceneManager.GetActiveScene ().buildIndex + 1;
				int current_lvl = SceneManager.GetActiveScene ().buildIndex;
				// Keeps the higher of the stored and current score, so a weaker run never lowers
				// the record.
				if (PlayerPrefs.GetInt (""+current_lvl) < DetactCollisionStickman.hittedSpeedScore) {
					PlayerPrefs.SetInt (""+current_lvl, DetactCollisionStickman.hittedSpeedScore);
				}
				lvl_cmplt_distance.text = ""+PlayerPrefs.GetInt(""+current_lvl);
				if (PlayerPrefs.GetInt("mode")==1) {
					if (next_lvl == 29) {
						PlayerPrefs.SetInt ("No_New_Coin", 1);
					}
					// Example: finishing build index 5 with complete_level at 5 gives 50 bullets
					// and 50 coins and raises complete_level to 6. Replaying the same level later
					// gives nothing, because complete_level is no longer below 6. No award is made
					// once complete_level reaches 28.
					if (PlayerPrefs.GetInt ("complete_level") < next_lvl && PlayerPrefs.GetInt ("complete_level") < 28) {
						PlayerPrefs.SetInt ("Total_BULLETS", PlayerPrefs.GetInt ("Total_BULLETS") + 50);
						PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 50);
						PlayerPrefs.SetInt ("complete_level", next_lvl);
					}
				}
				if (PlayerPrefs.GetInt("mode")==2) {
					if (next_lvl == 43) {
						PlayerPrefs.SetInt ("No_New_Coin_ex", 1);
					}
					// Example: with select_level 4 and complete_Expert_level 4, this grants 50
					// bullets and 50 coins and stores 5. It stops granting once the stored value
					// reaches 12.
					if (PlayerPrefs.GetInt ("complete_Expert_level") < PlayerPrefs.GetInt ("select_level")+1 && PlayerPrefs.GetInt ("complete_Expert_level") < 12) {
						PlayerPrefs.SetInt ("Total_BULLETS", PlayerPrefs.GetInt ("Total_BULLETS") + 50);
						PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 50);
						PlayerPrefs.SetInt ("complete_Expert_level", PlayerPrefs.GetInt ("select_level")+1);
					}
				}
				// The extra 100 coins are given once: WonCoin is set to 1 here and then blocks
				// this branch forever.
				if (PlayerPrefs.GetInt ("complete_level") == 3 && PlayerPrefs.GetInt ("WonCoin") == 0) {
					GameObject.Find ("win_msg").GetComponent<UILabel> ().text = "you won 100 coins";
					PlayerPrefs.SetInt ("WonCoin",1);
					PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 100);
				}
				sec_val_complet.text = ""+KinameticRelease.all_hitting_count;
				lvl_complete_board.GetComponent<TweenPosition> ().PlayForward ();
				coining_invisible = true;
				// Making the player car kinematic stops physics from moving it while the win board
				// is shown.
				GameObject.FindWithTag ("playercar").GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Kinematic;
				complete_board_shown = 1;
			}
			// The total coin label is refreshed every frame, so it reflects the awards written in
			// the win block above.
			total_coin = GameObject.FindWithTag ("total_coins").GetComponent<UILabel> ();
			total_coin.text = ""+PlayerPrefs.GetInt ("total_coin");

			// failed_board_shown makes the fail panel open only once, just as complete_board_shown
			// does for the win panel.
			if (GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween && failed_board_shown == 0) {
				GameObject.FindWithTag ("blacky").GetComponent<TweenAlpha>().PlayForward ();
				sec_val_failed.text = ""+KinameticRelease.all_hitting_count;
				int current_level = SceneManager.GetActiveScene ().buildIndex;
				if(PlayerPrefs.GetInt(""+current_level)<DetactCollisionStickman.hittedSpeedScore)
				{
					PlayerPrefs.SetInt (""+current_level, DetactCollisionStickman.hittedSpeedScore);
				}
				lvl_coin = GameObject.FindWithTag ("lvl_coins").GetComponent<UILabel>();
				// A failed level always shows 0 level coins.
				lvl_coin.text = "0";
				your_score_val_fail.text = ""+DetactCollisionStickman.hittedSpeedScore;
				lvl_failed_board.GetComponent<TweenPosition> ().PlayForward ();
				coining_invisible = true;
				failed_board_shown = 1;
				// Replay adds 1 to second_fail after a failure. When a failure board opens with
				// the counter at 1, it is set to -1 here.
				if (PlayerPrefs.GetInt ("second_fail") == 1) {
					PlayerPrefs.SetInt ("second_fail", -1);

				}
			}
		}
	}

	/// <summary>
	/// Closes the reward message, counts a failure if the level failed, reloads the current scene,
	/// and then asks AdMobManager for an interstitial.
	/// </summary>
	public void Replay(){
		UnityAds20.reward_popup = false;
		reward_tween.PlayReverse();
		if (GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) {
			PlayerPrefs.SetInt ("second_fail", PlayerPrefs.GetInt ("second_fail") + 1);
		}
			// Reloading by build index restarts the same level, and Start then resets all the
			// statics.
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		reward_tween.PlayReverse();
		AdMobManager._AdMobInstance.showInterstitial ();
	}
	public void Shop(){
		AdMobManager._AdMobInstance.showInterstitial ();
		SceneManager.LoadScene ("All Shop");
	}
	public void PlayMore(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
	}
	public void Home(){
		SceneManager.LoadScene ("Menu");
		AdMobManager._AdMobInstance.showInterstitial();
	}

	/// <summary>
	/// Builds an Android ACTION_SEND intent of type text/plain carrying the subject and body
	/// fields, and starts it from the current Unity activity through the Java bridge.
	/// </summary>
	public void Share(){
		reward_tween.PlayReverse();
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction",intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType","text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_SUBJECT"),subject);
		intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_TEXT"),body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity",intentObject);
	}

	/// <summary>
	/// Mode 1 moves by build index: from build index 28 the next value is 29, which fails the test
	/// below, so the level page loads instead of a new level.
	/// </summary>
	public void NextLevel(){
		UnityAds20.reward_popup = false;
		reward_tween.PlayReverse();
		if (PlayerPrefs.GetInt ("mode") == 1) {
			int next_level = SceneManager.GetActiveScene ().buildIndex + 1;
			if (next_level < 29) {
				PlayerPrefs.SetInt ("select_level", next_level);
				SceneManager.LoadScene (next_level); 
			} else {
				SceneManager.LoadScene ("Level_page");
			}
		}
		if (PlayerPrefs.GetInt ("mode") == 2) {
			// Mode 2 moves by select_level but loads the next build index. For example,
			// select_level 12 gives 13, which fails the test and loads ExpertMode.
			int next_level = PlayerPrefs.GetInt ("select_level") + 1;
			print (next_level);
			if (next_level < 13) {
				PlayerPrefs.SetInt ("select_level", next_level);
				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1); 
			} else {
				SceneManager.LoadScene ("ExpertMode");
			}
		}
		AdMobManager._AdMobInstance.showInterstitial();
	}
	public void Back(){
	}
	public void StampTweens(){
	}

	/// <summary>
	/// Only the first call per scene load passes the guard. It then hides the reward message and
	/// sets unity_video_ads, which Start clears on the next load.
	/// </summary>
	public void WatchVideo(){
		if (_oneClickWatchVideo == false) return;
		_oneClickWatchVideo = false;
		reward_tween.PlayReverse();
		unity_video_ads = true;
	}
	public void NoAds(){
	}

	public void CarIndicate(){
		GameObject.Find ("car_indication").GetComponent<TweenPosition> ().PlayReverse ();
	}

	public void PauseButton(){
		// Pausing is refused once either result flag is set. Setting timeScale to 0 freezes
		// time-based updates until PauseRemove restores it to 1.
		if (!GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween && !Camera.main.GetComponent<LevelCameraMoving> ().level_complete_tween) {
			soundPause = true;
			Time.timeScale = 0f;
			GameObject.Find ("pauseWindow").GetComponent<TweenPosition> ().PlayForward ();
		}
	}
	public void PauseRemove(){
		Time.timeScale = 1f;
		soundPause = false;
		GameObject.Find ("pauseWindow").GetComponent<TweenPosition> ().PlayReverse ();
	}
	public void PauseHome(){
		// Time.timeScale is global and survives a scene load, so it must be reset here or the next
		// scene would start frozen.
		SceneManager.LoadScene (0);
		soundPause = false;
		Time.timeScale = 1f;
	}
	public void StuckReplay(){
		// Resets the time scale before reloading so a level restarted from the pause state runs at
		// normal speed.
		Time.timeScale = 1f;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}
	public void GetBooster(){
		// A booster can be spent only during live play, not while paused, and only when the stored
		// count is above zero. Each use lowers the stored count by one and updates its label.
		if(!bomb.GetComponent<LevelEggCollider>().level_failed_tween &&!Camera.main.GetComponent<LevelCameraMoving> ().level_complete_tween && Time.timeScale!=0f && PlayerPrefs.GetInt("Total_BOOSTER")>0)
		{
			PlayerPrefs.SetInt("Total_BOOSTER",PlayerPrefs.GetInt("Total_BOOSTER")-1);
			booster_value.text = ""+PlayerPrefs.GetInt("Total_BOOSTER");
			// Refills the boost meter to full; LevelFwd drains it by a fifth of full per second.
			boost_meter.fillAmount=1;
		}

		
	}
}
