/*
 * Runs a level page. Start removes each lock object whose complete_level threshold has been
 * passed. RecordBreakLevel, called on a button whose object name is a number, stores a
 * select_level value and loads a scene by build index. Back and Home load fixed build indices, and
 * OnGUI shows a full-screen loading button once an async load starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RecordLevelPage : MonoBehaviour
{
	int levelNo;
	AsyncOperation ao ;
	public Font myfont;
	// Use this for initialization
	void Start ()
	{
		// The thresholds are strict: lock1 goes when complete_level is 4 or more, and lock9 when
		// it is 23 or more.
		if (PlayerPrefs.GetInt ("complete_level") > 3) {
			Destroy (GameObject.Find ("lock1"));
		}

		if (PlayerPrefs.GetInt ("complete_level") > 5) {
			Destroy (GameObject.Find ("lock2"));
		}

		if (PlayerPrefs.GetInt ("complete_level") > 8) {
			Destroy (GameObject.Find ("lock3"));
		}

		if (PlayerPrefs.GetInt ("complete_level") > 10) {
			Destroy (GameObject.Find ("lock4"));
		}

		if (PlayerPrefs.GetInt ("complete_level") > 12) {
			Destroy (GameObject.Find ("lock5"));
		}

		if (PlayerPrefs.GetInt ("complete_level") > 15) {
			Destroy (GameObject.Find ("lock6"));
		}

		if (PlayerPrefs.GetInt ("complete_level") > 18) {
			Destroy (GameObject.Find ("lock7"));
		}

		if (PlayerPrefs.GetInt ("complete_level") > 19) {
			Destroy (GameObject.Find ("lock8"));
		}

		if (PlayerPrefs.GetInt ("complete_level") > 22) {
			Destroy (GameObject.Find ("lock9"));
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void RecordBreakLevel ()
	{
		// int.Parse throws on a name that is not a whole number; numbers outside 1 to 9 fall to
		// default and do nothing.
		levelNo = int.Parse (transform.gameObject.name);
		switch (levelNo) {
		case 1:
			// Button 1 loads only when complete_level is above 3; the other cases load without a
			// check.
			if(PlayerPrefs.GetInt ("complete_level")>3){
			PlayerPrefs.SetInt ("select_level", 30);
			ao = SceneManager.LoadSceneAsync (31);
			}
			print ("");
			break;
		
		case 2:
			PlayerPrefs.SetInt ("select_level", 50);
			ao = SceneManager.LoadSceneAsync (32);
			print ("");
			break;

		case 3:
			PlayerPrefs.SetInt ("select_level", 80);
			ao = SceneManager.LoadSceneAsync (33);
			print ("");
			break;


		case 4:
			PlayerPrefs.SetInt ("select_level", 100);
			ao = SceneManager.LoadSceneAsync (34);
			print ("");
			break;

		case 5:
			PlayerPrefs.SetInt ("select_level", 120);
			ao = SceneManager.LoadSceneAsync (35);
			print ("");
			break;

		case 6:
			PlayerPrefs.SetInt ("select_level", 150);
			ao = SceneManager.LoadSceneAsync (15);
			print ("");
			break;

		case 7:
			PlayerPrefs.SetInt ("select_level", 180);
			ao = SceneManager.LoadSceneAsync (18);
			print ("");
			break;

		case 8:
			PlayerPrefs.SetInt ("select_level", 190);
			ao = SceneManager.LoadSceneAsync (19);
			print ("");
			break;

		case 9:
			PlayerPrefs.SetInt ("select_level", 220);
			ao = SceneManager.LoadSceneAsync (22);
			print ("");
			break;

		default:

			break;
	}
	}
		void OnGUI()
		{
			if(ao != null)
			{
				GUI.skin.font = myfont;
				GUI.skin.button.fontSize = Screen.width/10 ;
				GUI.Button(new Rect(0,0,Screen.width,Screen.height),"Loading...");
			}
		}

	public void Back ()
	{
		SceneManager.LoadScene (25);

	}

	public void Home ()
	{
		SceneManager.LoadScene (0);		
	}

}
