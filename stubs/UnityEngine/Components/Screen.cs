// Stand-in for the Unity engine (UnityEngine.Screen, QualitySettings, Cursor): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	/// <summary>The host sets width and height (1280x720 to begin with); SetResolution changes them at once.</summary>
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
		public static float dpi = 96f;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
		public static int sleepTimeout = -2;

		/// <summary>Host-side: how many times SetResolution was called.</summary>
		public static int setResolutionCount;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
			setResolutionCount++;
		}
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }

		static Screen() { UnityHost.OnReset += Reset; }
		static void Reset()
		{
			width = 1280; height = 720; fullScreen = false; dpi = 96f;
			orientation = ScreenOrientation.LandscapeLeft; sleepTimeout = -2; setResolutionCount = 0;
			autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		public static int antiAliasing;
		public static int vSyncCount = 1;
		static int level = 3;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }

		static QualitySettings() { UnityHost.OnReset += () => { antiAliasing = 0; vSyncCount = 1; level = 3; }; }
	}

	/// <summary>Host-side (not Unity's): <see cref="currentTexture"/>, <see cref="currentHotspot"/>, <see cref="currentMode"/> read back SetCursor.</summary>
	public static class Cursor
	{
		public static bool visible = true;
		public static CursorLockMode lockState = CursorLockMode.None;

		public static Texture2D currentTexture;
		public static Vector2 currentHotspot;
		public static CursorMode currentMode;

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			currentTexture = texture; currentHotspot = hotspot; currentMode = cursorMode;
		}

		static Cursor()
		{
			UnityHost.OnReset += () => { visible = true; lockState = CursorLockMode.None; currentTexture = null; currentHotspot = Vector2.zero; currentMode = CursorMode.Auto; };
		}
	}
}
