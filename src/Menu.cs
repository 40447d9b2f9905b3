/*
 * Runs the main menu: Start sets first-run PlayerPrefs defaults and matches the sound button
 * sprite and the music to the stored "sound" value, and the public methods act as button handlers.
 * container_ex is raised when the exit panel tweens in, through Escape or MenuExit, and it is
 * cleared by No. While it is set, most handlers do nothing. setting_on records which way Setting
 * will play the settings button tweens next.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{

bool again_play;

bool sound_play;
GameObject Sound_off;
bool all_dis = false;
bool container_ex = false;
AudioSource audios;
public GameObject sound_button;
public GameObject moreapp_button;
public GameObject shop_button;

public GameObject _setting;
public float force_Speed;
public GameObject _menuStickman;
public GameObject _head;
public GameObject _bullet;
bool setting_on;

// Use this for initialization
void Start()
{
	force_Speed = 0.1f;
	setting_on = true;

	// GetInt gives 0 for a missing key, so a first launch unlocks and selects gun 1; select_car
	// gets the same default of 1 below.
	if (PlayerPrefs.GetInt ("SELECTED_GUN") == 0) {
		PlayerPrefs.SetInt ("Gun_unlock_1", 1);
		PlayerPrefs.SetInt ("SELECTED_GUN", 1);
	} 
	if(PlayerPrefs.GetInt("select_car")==0)
		{
	PlayerPrefs.SetInt("select_car",1);
		}

	audios = GetComponent <AudioSource> ();

	// An empty string means the key was never written; setting it to "on" here lets the "on"
	// branch below run too.
	if (PlayerPrefs.GetString ("sound") == string.Empty) {

		PlayerPrefs.SetString ("sound", "on");
		audios.Play ();
	}


	if (PlayerPrefs.GetString ("sound") == "on") {
		GameObject.FindWithTag ("sound_option").GetComponent<UISprite> ().spriteName = "sound_on";

		GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().normalSprite = "sound_on";

		GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().tweenTarget = Sound_off;
		audios.Play ();
	}





	if (PlayerPrefs.GetString ("sound") == "off") {
		GameObject.FindWithTag ("sound_option").GetComponent<UISprite> ().spriteName = "sound_off";

		GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().normalSprite = "sound_off";

		GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().tweenTarget = Sound_off;
		audios.Pause ();
	}
}

void Update()
{
	if( Input.GetKeyDown(KeyCode.Escape))
		{
		GameObject.FindWithTag ("exit_container").GetComponent<TweenPosition> ().PlayForward ();
		container_ex = true;
		}
}

public void Play()
{

	if (container_ex != true) {
		SceneManager.LoadScene ("Selection_page");
	
	}
}

public void Sound()
{

	if (container_ex != true) {
		// Sound turns on only when the stored value is "off" and sound_play is false; every other
		// case turns it off. Starting from a stored "on": tap 1 turns it off, tap 2 turns it on
		// and sets sound_play, and tap 3 turns it off again.
		if (PlayerPrefs.GetString ("sound") == "off" && sound_play == false) {
			PlayerPrefs.SetString ("sound", "on");
			audios.Play ();
			GameObject.FindWithTag ("sound_option").GetComponent<UISprite> ().spriteName = "sound_on";
			GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().normalSprite = "sound_on";
			sound_play = true;
		} else {
			PlayerPrefs.SetString ("sound", "off");
			audios.Pause ();
			GameObject.FindWithTag ("sound_option").GetComponent<UISprite> ().spriteName = "sound_off";
			GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().normalSprite = "sound_off";
			sound_play = false;
		}
	}
}

public void AboutUs()
{
}

public void More()
{
	if (container_ex != true)
	{
	Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
}

/// <summary>
/// Reopens the handlers that container_ex blocks, and sets setting_on so the next Setting call
/// plays forward.
/// </summary>
public void No()
{
	container_ex = false;
	setting_on = true;

	GameObject.FindWithTag("exit_container").GetComponent<TweenPosition>().PlayReverse();
}

public void RateIt()
{
	Application.OpenURL("https://play.google.com/store/apps/details?id=" +Application.identifier);
}

public void Yes()
{
  Application.Quit ();

}
public void WhereIM()
{
		if (container_ex != true) {
			_GoogleService.ShowLeaderBoard("LEADERBOARD_ID");

		
	}
}


public void Shop()
{
		if (container_ex != true)
		{
			SceneManager.LoadScene ("All Shop");
		}
}

/// <summary>
/// Like RateIt, Yes and No, this is not blocked by container_ex.
/// </summary>
public void Getting()
{
		UnityAds20._UnityAdInstance.ShowRewardedAd();
}

public void MenuExit()
{
	GameObject.FindWithTag("exit_container").GetComponent<TweenPosition>().PlayForward();
	container_ex = true;
	setting_on = false;
}
public void Setting()
{

	if (container_ex != true) {
		// When true, the _setting rotation and the three button slides play forward; when false,
		// all four reverse, so each call undoes the last.
		if (setting_on == true) {

			_setting.GetComponent<TweenRotation> ().PlayForward ();
			sound_button.GetComponent<TweenPosition> ().PlayForward ();
			shop_button.GetComponent<TweenPosition>().PlayForward();
			moreapp_button.GetComponent<TweenPosition>().PlayForward();

			setting_on = false;
		} else if (setting_on == false) {
			_setting.GetComponent<TweenRotation> ().PlayReverse ();
			sound_button.GetComponent<TweenPosition> ().PlayReverse ();
			shop_button.GetComponent<TweenPosition> ().PlayReverse ();
			moreapp_button.GetComponent<TweenPosition> ().PlayReverse ();
			setting_on = true;
		}
	}

}
public void PrivacyPolicy()
{
	if (container_ex != true) {
		Application.OpenURL("https://privacy.example/policy/");
	
	}

}

}
