/*
 * Calls GameManager.TutorialNewLevelEnabled each time this object is enabled.
 */
using UnityEngine;

public class TutorialNewLevelEnabled : MonoBehaviour {
	
	void OnEnable()
	{
		TestGameMode();
	}
	
	void TestGameMode()
	{
		GameManager.TutorialNewLevelEnabled();
	}
}
