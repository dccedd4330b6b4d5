// Stand-in for the Unity engine (UnityEngine enums: RuntimePlatform, ScreenOrientation, CursorMode, WrapMode): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		Android = 11,
	}

	public enum ScreenOrientation
	{
		LandscapeLeft = 3,
		AutoRotation = 5,
	}

	public enum CursorMode { ForceSoftware = 1 }

	public enum WrapMode { Once = 1, Loop = 2, Default = 0, ClampForever = 8 }
}
