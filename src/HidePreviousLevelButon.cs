/*
 * Shows the previous-level button only while paused, toggling its Button and Image on pause and
 * resume events.
 */
using UnityEngine;
using UnityEngine.UI;

public class HidePreviousLevelButon : MonoBehaviour {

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
		// The first level has nothing before it, so the button is deactivated, which also
		// unsubscribes it in OnDisable.
		if(ReadSceneNames.GetCurrentLevelIndex () == 0) {
			this.gameObject.SetActive(false);
		}else {
			willShow = true;
			HideButton ();
		}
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
