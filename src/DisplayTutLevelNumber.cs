/*
 * Labels its Text with the current level name over twelve.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayTutLevelNumber : MonoBehaviour {
	void Start(){
		GetComponent<Text>().text = "Practice : " + ReadSceneNames.GetCurrentLevelName() + " / 12";
	}
}
