using UnityEngine;

public class TutorialNewLevelEnabled : MonoBehaviour {
	
	void OnEnabled()
	{
		TestGameMode();
	}
	
	void TestGameMode()
	{
		GameManager.TutorialNewLevelEnabled();
	}
}
