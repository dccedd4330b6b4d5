/*
 * Sets the toggle on when the stored IsFxOff flag is true and off otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitAudioFxButton : MonoBehaviour {

	void Awake () {
		Toggle toggle = GetComponent<Toggle>();

		if(!PlayerPrefsX.GetBool("IsFxOff"))
        {
            toggle.isOn = false;
        }
        else
        {
            toggle.isOn = true;
        }
	}
}
