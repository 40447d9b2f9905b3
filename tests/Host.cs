using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>What the tests look at in the running game.</summary>
static class Host
{
	/// <summary>
	/// GameObject.Find returns null for a missing name, so GetComponent then throws and the test
	/// fails at the lookup.
	/// </summary>
	public static T Script<T>(string objectName) { return GameObject.Find(objectName).GetComponent<T>(); }
	public static string Scene { get { return SceneManager.GetActiveScene().name; } }
	public static bool Logged(string text) { return UnityPlayer.Log.Any(line => line.Contains(text)); }
	public static void NoErrors() { Assert.Empty(UnityPlayer.Errors); }

	/// <summary>A fresh install that opens a scene from the menu, with PlayerPrefs set first.</summary>
	public static void Open(string scene, params (string key, int value)[] prefs)
	{
		Scenes.Launch();
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		Scenes.Open(scene);
	}
}

/// <summary>A level scene, picked by mode and select_level and loaded by build index, as the level pages do.</summary>
static class Play
{
	public static void Level(int mode, int level, params (string key, int value)[] prefs)
	{
		Scenes.Launch();
		PlayerPrefs.SetInt("mode", mode);
		PlayerPrefs.SetInt("select_level", level);
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		// Normal levels use their own number as build index and expert levels sit 30 places on;
		// for example, expert level 2 is index 32.
		SceneManager.LoadScene(mode == 1 ? level : 30 + level);
		UnityPlayer.Frames(2);
	}

	public static void Countdown() { UnityPlayer.Run(3.1f); }
	/// <summary>
	/// Gives up after 20000 frames without failing, which leaves the next assert to report the
	/// timeout.
	/// </summary>
	public static void Until(System.Func<bool> done) { for (int i = 0; i < 20000 && !done(); i++) UnityPlayer.Frame(); }
	public static GameObject Car { get { return GameObject.FindWithTag("playercar"); } }
	public static GameObject Egg { get { return GameObject.FindWithTag("bombing"); } }
	public static LevelDestroy Ui { get { return Host.Script<LevelDestroy>("UI Root"); } }
	public static GameObject Part(string figure, string part) { return GameObject.Find(figure).transform.Find(part).gameObject; }
	public static UISprite Gauge(string name) { return GameObject.Find(name).GetComponent<UISprite>(); }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	public static bool Failed { get { return Egg.GetComponent<LevelEggCollider>().level_failed_tween; } }
	public static bool Won { get { return Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween; } }
	public static float CarHealth { get { return GameObject.FindWithTag("carhealthbar").GetComponent<UnityEngine.UI.Image>().fillAmount; } }

	/// <summary>
	/// Bullet hits are recognised by the Bullet_tag tag; the BoxCollider2D gives the object a
	/// collider to collide with.
	/// </summary>
	public static GameObject Bullet()
	{
		GameObject bullet = new GameObject("bullet") { tag = "Bullet_tag" };
		bullet.AddComponent<BoxCollider2D>();
		return bullet;
	}

	public static void Shoot(string figure, string part) { UnityPlayer.Collide2D(Bullet(), Part(figure, part)); }
}
