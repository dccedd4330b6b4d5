/*
 * Loads a level scene asynchronously from a level button, but only when that button's ButtonLocker
 * reports it unlocked. LevelInfo must run first to set buttonLocker, which LevelToLoad and
 * SceneLoad then read for the lock state and scene name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadLevelClick : MonoBehaviour {

	private ButtonLocker buttonLocker;

	public void LevelToLoad(){
		if (!buttonLocker.GetLockStatus()) {
			StartCoroutine(SceneLoad());
		}
	}

	IEnumerator SceneLoad(){
		AsyncOperation async = SceneManager.LoadSceneAsync(buttonLocker.GeLevelName());
		while (!async.isDone) {
			yield return null;
		}
	}

	public void LevelInfo(GameObject buttonObject){
		buttonLocker = buttonObject.GetComponent<ButtonLocker>();
	}

}
