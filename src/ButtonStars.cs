/*
 * Each time it is enabled, sets every child Button's sprite and lock state from the star count
 * saved for that button's level. Below one star, the button is locked and shows sprite 0.
 * Otherwise it is unlocked and shows the sprite at that star count. Levels named "00 - 01" through
 * "10 - 01" are never locked: with no stars they show sprite 1 instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonStars : MonoBehaviour {

	public Sprite[] buttonStars;

	void OnEnable(){

		
		Button[] starLevels = gameObject.GetComponentsInChildren<Button>();

		foreach(Button starLevel in starLevels){
			
			ButtonLocker buttonLocker = starLevel.GetComponent<ButtonLocker>();
			int starCount = EncryptedPlayerPrefs.GetInt(buttonLocker.GeLevelName() + "Star Count");

			if(starCount < 1){
				starLevel.GetComponent<Image>().
					sprite = buttonStars[0];
				buttonLocker.SetLockStatus(true);
			}
			else {
				starLevel.GetComponent<Image>().
					sprite = buttonStars[starCount];
				buttonLocker.SetLockStatus(false);
			}

			switch (starLevel.gameObject.GetComponent<ButtonLocker>().GeLevelName()) {

			case "00 - 01":
			case "01 - 01":
			case "02 - 01":
			case "03 - 01":
			case "04 - 01":
			case "05 - 01":
			case "06 - 01":
			case "07 - 01":
			case "08 - 01":
			case "09 - 01":
			case "10 - 01":
				if(starCount < 1){
					starLevel.GetComponent<Image>().
						sprite = buttonStars[1];
					buttonLocker.SetLockStatus(false);
				}
				break;

			default:
				break;
			}
			
		}
	
	}

}
