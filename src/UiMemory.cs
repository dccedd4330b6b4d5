/*
 * Holds static UI flags. While enabled it sets hasWonPreviousLevel on each game-won event, and
 * Start sets anti-aliasing to 2 samples.
 */
using UnityEngine;

public class UiMemory : MonoBehaviour {

	public static bool isShowingHelp;
	public static bool hasWonPreviousLevel;
    public static bool willShowThemeSelection = false;

    void OnEnable() {
        GameManager.OnGameWon += HasWon;
    }

    void OnDisable() {
        GameManager.OnGameWon -= HasWon;
    }

    void HasWon( ) {
        hasWonPreviousLevel = true;
    }

    void Start()
   {
   	QualitySettings.antiAliasing = 2;
   }
}
