using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>What the tests look at in the running game.</summary>
static class Host
{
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
