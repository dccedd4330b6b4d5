using UnityEngine;

/// <summary>
/// Booleans over PlayerPrefs, stored as 1 or 0. A missing key reads as false.
/// </summary>
public static class PlayerPrefsX
{
	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
