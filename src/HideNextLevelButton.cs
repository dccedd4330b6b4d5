/*
 * Keeps the next-level button hidden and unclickable during play and shows it only while the game
 * is paused, by toggling its Button and Image on pause and resume events.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideNextLevelButton : MonoBehaviour {

	bool willShow;

	void OnEnable () {
		GameManager.OnGamePaused += OnGamePaused;
		GameManager.OnGameResumed += OnGameResumed;
	}

	void OnDisable () {
		GameManager.OnGamePaused -= OnGamePaused;
		GameManager.OnGameResumed -= OnGameResumed;
	}

	void OnGameResumed () {
		if(willShow) {HideButton();}
	}

	void OnGamePaused () {
		if(willShow) {ShowButton();}
	}

	void Start () {
		// Deactivated when no highest level is stored (0) or the current level is above it; for
		// example, highest 3 and current 2 keeps it.
		if(ReadSceneNames.GetCurrentLevelIndex () > EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol") ||
		   EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol") == 0) {
			this.gameObject.SetActive(false);
		} else {
			willShow = true;
			HideButton ();
		}

		Debug.Log( "current = " + ReadSceneNames.GetCurrentLevelIndex () + " highest = " + EncryptedPlayerPrefs.GetInt("sobcheye_besi_tol"));
	}

	void ShowButton () {
		GetComponent<Button>().enabled = true;
		GetComponent<Image>().enabled = true;
	}

	void HideButton () {
		GetComponent<Button>().enabled = false;
		GetComponent<Image>().enabled = false;
	}
}
