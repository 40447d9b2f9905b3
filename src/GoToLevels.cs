/*
 * Drives the level-select screen. On start it seeds the progress counter for the current mode,
 * granting 50 bullets and 50 coins when that counter is 0, and removes the lock objects for
 * reached levels. Level buttons then load the matching scene asynchronously, and a full-screen
 * loading label is drawn while that load is pending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToLevels : MonoBehaviour {

	int level_no;
	bool get_pos;
	UISprite fill_bullet;
	UISprite unfill_bullet;
	RectTransform my_scroll;
	UIPanel my_scroll_panel;
	float anchor_pos;

	public Font myfontt;
	AsyncOperation ao;

	// Use this for initialization
	void Start () {
		myfontt = Resources.Load("PLAYSIR Regular", typeof(Font)) as Font;
		PlayerPrefs.SetInt("RESUME", 0);




		// Mode 1 reads complete_level and mode 2 reads complete_Expert_level; any other mode
		// leaves every lock in place.
		if (PlayerPrefs.GetInt ("mode") == 1) {

			if (PlayerPrefs.GetInt ("complete_level") == 0) {
			
				PlayerPrefs.SetInt ("complete_level", 1);
				PlayerPrefs.SetInt ("Total_BULLETS", PlayerPrefs.GetInt ("Total_BULLETS") + 50);
				PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 50);

			}

			// Lock objects are found by name, so a count of 3 destroys lock2 and lock3; level 1
			// has no lock.
			for (int unlock_lvl = 2; unlock_lvl <= PlayerPrefs.GetInt ("complete_level"); unlock_lvl++) {
			
				Destroy (GameObject.Find ("lock" + unlock_lvl));
			
			}
		}

		if (PlayerPrefs.GetInt ("mode") == 2) {

			if (PlayerPrefs.GetInt ("complete_Expert_level") == 0) {

				PlayerPrefs.SetInt ("complete_Expert_level", 1);
				PlayerPrefs.SetInt ("Total_BULLETS", PlayerPrefs.GetInt ("Total_BULLETS") + 50);
				PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 50);

			}
			for (int unlock_lvl = 2; unlock_lvl <= PlayerPrefs.GetInt ("complete_Expert_level"); unlock_lvl++) {

				Destroy (GameObject.Find ("lock" + unlock_lvl));

			}

		}

	}

	// Update is called once per frame
	void Update () {
	
	}
		
	public void SelectLevels(){





		// The button's GameObject name must be the level number, since int.Parse throws on
		// anything else.
		level_no = int.Parse (this.gameObject.name);

		if (PlayerPrefs.GetInt ("mode") == 1) {

			PlayerPrefs.SetInt ("select_level", level_no);

			if (level_no <= PlayerPrefs.GetInt ("complete_level")) {
			
				ao = SceneManager.LoadSceneAsync (level_no);
			
			
			}

		} else if (PlayerPrefs.GetInt ("mode") == 2) {

			PlayerPrefs.SetInt ("select_level", level_no);
			// Expert scenes sit 30 build indexes after the normal ones, so expert level 4 loads
			// build index 34.
			int ExpertLevel = level_no+30;

			if (level_no <= PlayerPrefs.GetInt ("complete_Expert_level")) {

				ao = SceneManager.LoadSceneAsync (ExpertLevel);


			}
		}
	



	}






	void OnGUI()
	{
		// ao stays null until SelectLevels starts a load, so the overlay appears only after a
		// reached level is chosen.
		if (ao != null) {


			GUI.skin.font = myfontt;

			GUI.skin.button.fontSize = Screen.width/10;
			GUI.Button (new Rect(0, 0, Screen.width, Screen.height), "Loading...");

		}
	}

	public void Back(){
		SceneManager.LoadScene ("Selection_page");

	}

	public void Home(){

		SceneManager.LoadScene ("Menu");
	}
}
