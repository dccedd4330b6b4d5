/*
 * Shows how many of a theme's 20 levels have a saved star count above 1. Scene names are read by
 * index, so theme n covers scenes 20n to 20n+19, both ends inclusive.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayLevelsPlayed : MonoBehaviour {

	[SerializeField]
	int themeIndex;
	
	int levelsPlayed;
	// Use this for initialization
	void Start () {
		switch(themeIndex){
		case 0:
			CalculateLevelsPlayed(0,19);
			break;
		case 1:
			CalculateLevelsPlayed(20,39);
			break;
		case 2:
			CalculateLevelsPlayed(40,59);
			break;
		case 3:
			CalculateLevelsPlayed(60,79);
			break;
		case 4:
			CalculateLevelsPlayed(80,99);
			break;
		case 5:
			CalculateLevelsPlayed(100,119);
			break;
		case 6:
			CalculateLevelsPlayed(120,139);
			break;
		case 7:
			CalculateLevelsPlayed(140,159);
			break;
		case 8:
			CalculateLevelsPlayed(160,179);
			break;
		case 9:
			CalculateLevelsPlayed(180,199);
			break;
		case 10:
			CalculateLevelsPlayed(200,219);
			break;
		}
		// Theme indices outside 0 to 10 leave the count at 0.
		GetComponent<Text>().text = levelsPlayed.ToString() + " / 20";
	}
	void CalculateLevelsPlayed(int init,int range){
		for(int i = init; i <= range; i++){
			int starCount = EncryptedPlayerPrefs.GetInt(ReadSceneNames.sScenes[i] + "Star Count");
			// Levels with exactly one star are not counted.
			if(starCount > 1){
				levelsPlayed++;
			}
		}
	}
}
