/*
 * Runs the mode selection screen: it plays music when sound is on, gives a one-time bonus, and
 * starts one of three modes by writing "mode" to PlayerPrefs and loading a scene asynchronously. A
 * help sequence pans _movingHelp page by page through repeated ChangeTweenValue calls. While help
 * runs, _helpFinshed is false, so the mode and back buttons do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour
{
	AsyncOperation ao ;
	public Font myfont;
	public GameObject _winText;
	//help screen
	public GameObject _help1;
	public GameObject _help2;
	public GameObject _help3;
	public GameObject _help4;
	public GameObject _help5;
	//-------------------
	//help screen
	public TweenPosition _h1tp;
	public TweenPosition _h2tp;
	public TweenPosition _h3tp;
	public TweenPosition _h4tp;
	public TweenPosition _h5tp;
	//-------------------
	public bool _helpFinshed;
	public GameObject _skip;
	public GameObject _movingHelp;
	public Vector3 _movingHelpVec;
	public GameObject _helpBackground;
	// Use this for initialization
	void Start ()
	{
		_movingHelpVec = _movingHelp.transform.localPosition;
		_helpFinshed = true;
		if (PlayerPrefs.GetString("sound")=="on"){
			GetComponent<AudioSource>().Play();
		}

		// OneTimeWin is 0 only until this block first runs, so the 50 bullets, 50 coins and the
		// win text tween are given once, for as long as PlayerPrefs keep the key.
		if (PlayerPrefs.GetInt ("OneTimeWin") == 0) {
			PlayerPrefs.SetInt ("OneTimeWin", 1);

			PlayerPrefs.SetInt ("Total_BULLETS", PlayerPrefs.GetInt ("Total_BULLETS") + 50);
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 50);
			_winText.GetComponent<TweenPosition> ().PlayForward ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void EndLess ()
	{
		if (_helpFinshed == true) {
			// Endless mode also clears the respawn score and the resume flag before loading.
			PlayerPrefs.SetInt ("Respawn_SCORE", 0);	
			PlayerPrefs.SetInt ("RESUME", 0);
			PlayerPrefs.SetInt ("mode", 0);
			ao = SceneManager.LoadSceneAsync("EggCar1");
		}


	}

	void OnGUI()
	{
		// ao is set by whichever mode button started loading; while it is null, nothing is drawn.
		if(ao != null)
		{
			GUI.skin.font = myfont;
			GUI.skin.button.fontSize = Screen.width/10 ;
			GUI.Button(new Rect(0,0,Screen.width,Screen.height),"Loading...");
		}
	}

	public void Levels ()
	{
		if (_helpFinshed == true) {
			PlayerPrefs.SetInt ("mode", 1);
			ao = SceneManager.LoadSceneAsync("Level_page");
		}
	}

	public void TimeAttack ()
	{
		if (_helpFinshed == true) {
			PlayerPrefs.SetInt ("mode", 2);
			ao = SceneManager.LoadSceneAsync("ExpertMode");

		}
	}

	public void Back ()
	{
		if (_helpFinshed == true) {
			SceneManager.LoadScene ("Menu");
		}
	}

	public void ShowHelp ()
	{
		// An active _skip button means help is already running, so a second call is ignored.
		if (_skip.activeInHierarchy == false) {
			_helpFinshed = false;	
			_skip.SetActive (true);
			_helpBackground.SetActive (true);
			_movingHelp.GetComponent<TweenPosition> ().enabled = true;
		}
	}

	public void SkipHelp ()
	{
		_helpFinshed = true;	
		_skip.SetActive (false);

		// Parks the panel 6000 units to the right and resets its tween to run from 6000 to 0
		// without delay, the same reset ChangeTweenValue applies when the sequence ends.
		_movingHelp.GetComponent<TweenPosition> ().delay = 0;
		_movingHelpVec.x = 6000;
		_movingHelp.transform.localPosition = _movingHelpVec;
		_movingHelp.GetComponent<TweenPosition> ().from.x = 6000;
		_movingHelp.GetComponent<TweenPosition> ().to.x = 0;
		_movingHelp.GetComponent<TweenPosition> ().enabled = false;
	
		_helpBackground.SetActive (false);
	}

	public void ChangeTweenValue ()
	{
		
		// Each call slides the panel one 6000-unit page left after a 2-second delay. Starting from
		// a to.x of 0, as SkipHelp leaves it, the targets run -6000, -12000 and on, and reach
		// -42000 on the seventh call, which closes help instead of playing again.
		_movingHelp.GetComponent<TweenPosition> ().from.x = _movingHelp.GetComponent<TweenPosition> ().to.x;
		_movingHelp.GetComponent<TweenPosition> ().to.x = _movingHelp.GetComponent<TweenPosition> ().to.x - 6000;
		_movingHelp.GetComponent<TweenPosition> ().delay = 2;
		_movingHelp.GetComponent<TweenPosition> ().ResetToBeginning ();
		if (_movingHelp.GetComponent<TweenPosition> ().to.x == -42000) {
			_helpFinshed = true;	
			_skip.SetActive (false);

			_movingHelp.GetComponent<TweenPosition> ().delay = 0;
			_movingHelpVec.x = 6000;
			_movingHelp.transform.localPosition = _movingHelpVec;
			_movingHelp.GetComponent<TweenPosition> ().from.x = 6000;
			_movingHelp.GetComponent<TweenPosition> ().to.x = 0;
			_movingHelp.GetComponent<TweenPosition> ().enabled = false;
	
			_helpBackground.SetActive (false);
		}else{
			_movingHelp.GetComponent<TweenPosition> ().PlayForward ();
		}
	}
}
