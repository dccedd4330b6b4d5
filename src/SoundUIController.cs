/*
 * Saves the sound toggles under "IsFxOff" and "IsTrackOff" with PlayerPrefsX, where a checked
 * toggle means the sound is off. GameManager then applies the change.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundUIController : MonoBehaviour {

	//Toggling the sound effect ON/OFF
	public void ToggleFxSound(Toggle toggle){
		if(toggle.isOn){
			PlayerPrefsX.SetBool("IsFxOff", true);
			
		}else{
			PlayerPrefsX.SetBool("IsFxOff", false);
		}
		
		GameManager.ToggleFxAudio();

	}
	public void ToggleTrackSound(Toggle toggle){
		if(toggle.isOn){
			PlayerPrefsX.SetBool("IsTrackOff", true);
			
		}else{
			PlayerPrefsX.SetBool("IsTrackOff", false);
		}
		
		GameManager.ToggleTrackAudio();
	}

	/// <summary>
	/// Opens a fixed promotional video address through the platform's URL handler.
	/// </summary>
	public void PlayYoutubePromo(){
		Application.OpenURL ("https://www.youtube.com/watch?v=PROMO_VIDEO_ID");
	}

}
