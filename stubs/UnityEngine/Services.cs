// Stand-in for the Unity engine's services and plain components: PlayerPrefs (in memory), Time,
// Input (set by the host for a frame), Camera, Screen, Application, Debug, Resources, GUI, audio,
// sprites, text, Android calls, scene loading (UnityEngine.SceneManagement) and UnityEngine.UI.Image.
// What a device would show or do (a URL, a quit, an Android call, a log line) is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Time
	{
		internal static bool inFixedStep;
		internal static float frameTime = 0.02f;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameTime * timeScale; } }
		public static float unscaledDeltaTime { get { return frameTime; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp, mouseHeld;
		internal static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>Maps the screen plainly onto the view: its height spans twice orthographicSize around the camera.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public static Camera main
		{
			get { return UnityPlayer.Live<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
		}
		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
		}
	}

	public static class Application
	{
		public static string identifier = "com.example.eggcar";
		public static void OpenURL(string url) { UnityPlayer.Print("Application.OpenURL " + url); }
		public static void Quit() { UnityPlayer.Print("Application.Quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { UnityPlayer.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	/// <summary>What the host registered under a path; a font or sprite that is not there loads as a blank placeholder.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			if (UnityPlayer.resources.TryGetValue(path, out Object found) && type.IsInstanceOfType(found)) return found;
			string leaf = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Font)) return new Font { name = leaf };
			if (type == typeof(Sprite)) return new Sprite { name = leaf };
			return null;
		}
	}

	public class Font : Object { }
	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool mute;
		public float volume = 1f;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin
	{
		public Font font;
		public GUIStyle button = new GUIStyle();
	}

	/// <summary>Draws nothing: the host reads what was drawn in the frame from UnityPlayer.guiButtons; no press comes back.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static bool Button(Rect position, string text)
		{
			UnityPlayer.guiButtons.Add(text);
			return false;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	/// <summary>Android calls are printed, as they would reach the device.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string method, params object[] args) { Print(method, args); }
		public T Call<T>(string method, params object[] args) { Print(method, args); return default(T); }
		public T GetStatic<T>(string field)
		{
			if (typeof(T) == typeof(string)) return (T)(object)(className + "." + field);
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + field);
			return default(T);
		}
		void Print(string method, object[] args)
		{
			UnityPlayer.Print("Android " + className + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.className : a)) + ")");
		}
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	/// <summary>A load by name or build index switches at the end of the frame.</summary>
	public static class SceneManager
	{
		public static Scene GetActiveScene() { return UnityPlayer.activeScene; }
		public static void LoadScene(string sceneName) { UnityPlayer.RequestLoad(Array.IndexOf(UnityPlayer.buildList, sceneName), sceneName); }
		public static void LoadScene(int sceneBuildIndex) { UnityPlayer.RequestLoad(sceneBuildIndex, sceneBuildIndex.ToString()); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return UnityPlayer.pendingOperation; }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { LoadScene(sceneBuildIndex); return UnityPlayer.pendingOperation; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}
}
