using UnityEngine.SceneManagement;

/// <summary>
/// The level scenes in build order: 11 themes of 20 levels, named "TT - LL" from "00 - 01" to
/// "10 - 20".
/// </summary>
public static class ReadSceneNames
{
	const int themeCount = 11;
	const int levelsPerTheme = 20;

	public static readonly string[] sScenes = BuildSceneNames();

	static string[] BuildSceneNames()
	{
		string[] names = new string[themeCount * levelsPerTheme];
		for (int theme = 0; theme < themeCount; theme++)
		{
			for (int level = 1; level <= levelsPerTheme; level++)
			{
				names[theme * levelsPerTheme + level - 1] = theme.ToString("00") + " - " + level.ToString("00");
			}
		}
		return names;
	}

	/// <summary>
	/// The active scene's place in sScenes, or -1 when it is not a level.
	/// </summary>
	public static int GetCurrentLevelIndex()
	{
		return System.Array.IndexOf(sScenes, GetCurrentLevelName());
	}

	public static string GetCurrentLevelName()
	{
		return SceneManager.GetActiveScene().name;
	}
}
