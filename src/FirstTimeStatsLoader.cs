/*
 * Only when "Is Regular Download" reads false, sets IsTrackOn and IsFxOn to true and then sets
 * that flag, so later launches skip this.
 */
using UnityEngine;

public class FirstTimeStatsLoader : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		bool regularDownload = PlayerPrefsX.GetBool("Is Regular Download");
		if(!regularDownload){
			PlayerPrefsX.SetBool("IsTrackOn",true);
			PlayerPrefsX.SetBool("IsFxOn",true);
			PlayerPrefsX.SetBool("Is Regular Download",true);
		}
	}
}
