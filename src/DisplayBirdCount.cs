using UnityEngine;
using UnityEngine.UI;

//THis class display the amont of free birds collected throughout the game .
public class DisplayBirdCount : MonoBehaviour {	
	
	[SerializeField]
	Text birdCountText;
	
	#region EVENT_SYSTEM
	
	void OnEnable(){
		GameManager.OnFreeBirdCountUpdate += DisplayCount;
	}
	void OnDisable(){
		GameManager.OnFreeBirdCountUpdate -= DisplayCount;	
	}
	#endregion
	void Start () {
		DisplayCount();
	}

	/// <summary>
	/// This runs at Start and again on every free bird count event, so the text never waits for the
	/// first update.
	/// </summary>
	void DisplayCount(){
		birdCountText.text = BirdCounter.GetFreeBirdCount().ToString();
	}
		
}
