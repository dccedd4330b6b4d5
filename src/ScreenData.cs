using UnityEngine;

/// <summary>
/// The scale applied to IMGUI drawing; zero means none.
/// </summary>
public static class ScreenData
{
	public static Vector3 guiScale = Vector3.zero;
}
