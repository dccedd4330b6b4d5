// Stand-in for the Unity engine (Time, Input, PlayerPrefs, Debug, Resources, Application): not Unity's code,
// written for this project's scripts. The members marked "host" are the stand-in's own, for the example and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float unscaledDeltaTime;
		public static float unscaledTime;
		public static int frameCount;
		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = unscaledTime = 0f;
			timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0;
		}
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		static readonly bool[] held = new bool[3], wasHeld = new bool[3], down = new bool[3], up = new bool[3];
		static readonly HashSet<KeyCode> keysQueued = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; set; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>host: holds or lets go of a mouse button from the next frame on.</summary>
		public static void SetMouseButton(int button, bool pressed) { held[button] = pressed; }
		/// <summary>host: the key is down in the next frame.</summary>
		public static void PressKey(KeyCode key) { keysQueued.Add(key); }
		/// <summary>host: the touches of the next frame.</summary>
		public static void SetTouches(params Touch[] frameTouches) { touches.Clear(); touches.AddRange(frameTouches); }

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++) { down[i] = held[i] && !wasHeld[i]; up[i] = !held[i] && wasHeld[i]; }
			keysDown.Clear(); keysDown.UnionWith(keysQueued); keysQueued.Clear();
		}
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) { wasHeld[i] = held[i]; down[i] = up[i] = false; }
			keysDown.Clear();
			touches.Clear();
		}
		internal static void Reset()
		{
			for (int i = 0; i < 3; i++) held[i] = wasHeld[i] = down[i] = up[i] = false;
			keysQueued.Clear(); keysDown.Clear(); touches.Clear(); mousePosition = Vector3.zero;
		}
	}

	/// <summary>Saved preferences, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		/// <summary>host: every line logged, for tests to read.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>host: when set, logs are not written to the console.</summary>
		public static bool Quiet;
		static void Write(string kind, object message)
		{
			string line = kind + (message == null ? "Null" : message.ToString());
			Logs.Add(line);
			if (!Quiet) Console.WriteLine(line);
		}
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static Resources() { UnityHost.OnReset += () => loaded.Clear(); }

		/// <summary>The folder of the game's Resources, copied beside the build.</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		/// <summary>A text asset reads the file of that name; anything else is missing art, given as a blank placeholder.</summary>
		public static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			if (loaded.TryGetValue(key, out Object found) && found) return found;
			// Unity's Load gives null for any path with no asset behind it, but here only a text
			// asset with no matching file gives null; a GameObject or Object request gets a new
			// prefab and any other type a new blank instance.
			Object asset = null;
			if (type == typeof(TextAsset))
			{
				string file = Directory.Exists(Path.GetDirectoryName(Path.Combine(Folder, path)))
					? Directory.GetFiles(Path.GetDirectoryName(Path.Combine(Folder, path)), Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				if (file != null) asset = new TextAsset(File.ReadAllText(file));
			}
			else if (type == typeof(GameObject) || type == typeof(Object)) asset = UnityHost.NewPrefab(Path.GetFileName(path));
			else asset = (Object)Activator.CreateInstance(type, true);
			if (asset != null) { asset.name = Path.GetFileName(path); loaded[key] = asset; }
			return asset;
		}
		/// <summary>
		/// Returns an operation that is already done and frees nothing, whereas Unity's call
		/// unloads unreferenced assets and completes later.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}

	public static class Application
	{
		/// <summary>host: the platform the game believes it runs on.</summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		/// <summary>host: the addresses OpenURL was given, and how often Quit was called.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();
		public static int QuitCount;
		static Application() { UnityHost.OnReset += () => { OpenedUrls.Clear(); QuitCount = 0; platform = RuntimePlatform.WindowsEditor; }; }

		public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Only counts the call and frames keep running, whereas a Unity build closes the
		/// application.
		/// </summary>
		public static void Quit() { QuitCount++; }
		public static void LoadLevel(int index) { UnityHost.LoadScene(UnityHost.BuildScenes[index]); }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		internal int frames;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly string sceneName;
		internal Scene(string name) { sceneName = name; }
		public string name { get { return sceneName ?? ""; } }
	}

	public static class SceneManager
	{
		internal static Scene active = new Scene("");
		public static Scene GetActiveScene() { return active; }
		/// <summary>
		/// Any name is passed to UnityHost, whether or not BuildScenes lists it, whereas Unity
		/// refuses with an error a scene that is missing from the build settings.
		/// </summary>
		public static void LoadScene(string sceneName) { UnityHost.LoadScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation { sceneName = sceneName };
			UnityHost.loading.Add(op);
			return op;
		}
	}
}

namespace UnityEngine.Assertions
{
	/// <summary>
	/// Empty: Unity's assertion methods such as IsTrue and AreEqual are absent, so code calling
	/// them won't compile against this stub.
	/// </summary>
	public static class Assert { }
}
