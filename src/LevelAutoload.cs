/*
 * Loads the homescreen scene eight seconds after this object starts, yielding each frame until the
 * asynchronous load finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelAutoload : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine(LoadAfterWait("homescreen"));
	
	}
	
	IEnumerator LoadAfterWait(string levelName)
	{
		yield return new WaitForSeconds(8f);
		AsyncOperation async = SceneManager.LoadSceneAsync(levelName);
		while(!async.isDone){
			yield return null;
		}
	}
}
