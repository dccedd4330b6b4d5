// Stand-in for the Unity engine (UnityEngine.Screen, QualitySettings): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	/// <summary>The host sets width and height (1280x720 to begin with); SetResolution changes them at once.</summary>
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		static Screen() { UnityHost.OnReset += Reset; }
		static void Reset()
		{
			width = 1280; height = 720; fullScreen = false;
			orientation = ScreenOrientation.LandscapeLeft;
		}
	}

	public static class QualitySettings
	{
		public static int antiAliasing;

		static QualitySettings() { UnityHost.OnReset += () => { antiAliasing = 0; }; }
	}
}
