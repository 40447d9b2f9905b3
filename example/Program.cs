// A short play from a fresh install, as a player would: the menu (sound off and on again), Play,
// the mode selection's first-visit gift, Levels, level 1 (the throttle, stickmen hit, the
// destination reached with the target score), the complete board, and NextLevel. The host's part
// (frames, taps, contacts) is done here; the game's scripts do the rest.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives one scripted session through the game's own scripts and prints a "&gt;&gt; " line at each
/// step, so a run can be read top to bottom and compared with an earlier run.
/// </summary>
public static class Program
{
	static void Show(string what) { Console.WriteLine(">> " + what); }

	/// <summary>
	/// Reads the text of the UILabel on the object with this name; it assumes such an object exists
	/// in the active scene.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	/// <summary>
	/// Returns 0 only when UnityPlayer recorded no errors and the session ended in Level2;
	/// otherwise it returns 1.
	/// </summary>
	public static int Main()
	{
		Scenes.Launch();
		Show("Menu: sound " + PlayerPrefs.GetString("sound") + ", gun " + PlayerPrefs.GetInt("SELECTED_GUN") + ", car " + PlayerPrefs.GetInt("select_car"));
		Menu menu = GameObject.Find("UI Root").GetComponent<Menu>();
		UISprite sound = GameObject.FindWithTag("sound_option").GetComponent<UISprite>();
		// Sound is pressed twice and the button's sprite name is printed after each press, so both
		// states of the toggle show up in the output.
		menu.Sound();
		Show("Sound pressed: " + sound.spriteName);
		menu.Sound();
		Show("Sound pressed: " + sound.spriteName);

		menu.Play();
		// Two frames are run here, as in Scenes.Open: the first lets the load take effect and the
		// second runs the new scene's first frame, before the gift's coins and bullets are read.
		UnityPlayer.Frames(2);
		Show(SceneManager.GetActiveScene().name + ": first-visit gift, coins " + PlayerPrefs.GetInt("total_coin") + ", bullets " + PlayerPrefs.GetInt("Total_BULLETS"));
		GameObject.Find("UI Root").GetComponent<ModeSelection>().Levels();
		// The first frame after Levels is the one whose GUI buttons are printed; only the frame
		// after it is read as the level page.
		UnityPlayer.Frame();
		Show("Loading overlay: " + string.Join(", ", UnityPlayer.GuiButtons));
		UnityPlayer.Frame();
		Show(SceneManager.GetActiveScene().name + ": complete_level " + PlayerPrefs.GetInt("complete_level") + ", lock2 " + (GameObject.Find("lock2") != null ? "shown" : "gone") + ", coins " + PlayerPrefs.GetInt("total_coin"));

		// The object named "1" is the first level button that BuildLevelPage places, at x 0 on the
		// first page.
		GameObject.Find("1").GetComponent<GoToLevels>().SelectLevels();
		UnityPlayer.Frames(2);
		Show(SceneManager.GetActiveScene().name + ": target " + Text("Target_Score_value") + ", countdown " + Text("count_down"));
		UILabel countdown = GameObject.Find("count_down").GetComponent<UILabel>();
		GameObject throttle = GameObject.Find("forward");
		// The throttle is pressed before the countdown ends, to print the speed at that moment; it
		// is released again before waiting.
		Scenes.Press(throttle);
		Show("Throttle pressed in the countdown: speed " + LevelFwd.speed_fwd);
		Scenes.Release(throttle);
		while (!LevelCameraMoving.loading_wait) UnityPlayer.Frame();
		Show("Countdown over: " + countdown.text);
		// This press is held through the whole drive and released only after the loop below.
		Scenes.Press(throttle);

		GameObject body = GameObject.FindWithTag("playercar");
		// These are the four figures that BuildLevel puts at x 15, 21, 27 and 33 on a forward
		// level such as Level1.
		List<GameObject> figures = Enumerable.Range(1, 4).Select(i => GameObject.Find("stickman" + i)).ToList();
		GameObject destination = GameObject.Find("destination");
		LevelCameraMoving level = Camera.main.GetComponent<LevelCameraMoving>();
		// The loop stops at 3000 frames or as soon as the camera script reports the complete-board
		// tween, whichever comes first.
		for (int frame = 0; frame < 3000 && !level.level_complete_tween; frame++)
		{
			UnityPlayer.Frame();
			// The car body's collider is 3 wide, so 1.5 ahead of its centre is its front edge. For
			// example, a body at x 13.5 gives a front of 15 and reaches stickman1.
			float front = body.transform.position.x + 1.5f;
			// ToList takes a copy, so figures can be removed inside the loop; the null test skips
			// figures whose objects are gone.
			foreach (GameObject figure in figures.Where(f => f != null && front >= f.transform.position.x).ToList())
			{
				// The contact goes to the figure's "body" part, which Figure gives a
				// DetactCollisionStickman.
				UnityPlayer.Collide2D(body, figure.transform.Find("body").gameObject);
				figures.Remove(figure);
				Show("Stickman hit at speed " + (int)LevelFwd.speed_fwd + ": score " + DetactCollisionStickman.hittedSpeedScore + ", fuel " + GameObject.Find("fuel_fill").GetComponent<UISprite>().fillAmount.ToString("0.00"));
			}
			// The destination's trigger is 4 wide, so its near edge lies 2 before its centre at x
			// 47. The is_level_complete test stops the trigger once the level counts as complete.
			if (front >= destination.transform.position.x - 2 && !LevelCameraMoving.is_level_complete)
			{
				UnityPlayer.Trigger2D(body, destination);
				Show("Destination reached at x " + body.transform.position.x.ToString("0"));
			}
		}
		Scenes.Release(throttle);
		// Two frames let the complete board's values be written before they are read.
		UnityPlayer.Frames(2);
		Show("Level 1 complete: score " + Text("your_score_val_cmplt") + ", best " + PlayerPrefs.GetInt("1") + ", coins " + PlayerPrefs.GetInt("total_coin") + ", bullets " + PlayerPrefs.GetInt("Total_BULLETS") + ", complete_level " + PlayerPrefs.GetInt("complete_level"));

		GameObject.Find("UI Root").GetComponent<LevelDestroy>().NextLevel();
		UnityPlayer.Frames(2);
		Show("Next level: " + SceneManager.GetActiveScene().name + ", select_level " + PlayerPrefs.GetInt("select_level") + ", target " + Text("Target_Score_value"));
		return UnityPlayer.Errors.Count == 0 && SceneManager.GetActiveScene().name == "Level2" ? 0 : 1;
	}
}
