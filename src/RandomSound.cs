/*
 * Replays this object's AudioSource at random intervals of 0 to 19 whole seconds while sound
 * effects are on. If effects are switched off during playback, the sound is paused.
 */
using UnityEngine;
using System.Collections;

public class RandomSound : MonoBehaviour {

	void OnEnable () {
	
	}

    IEnumerator Start()
    {
		
		int playDelay = Random.Range(0, 20);

        while (true)
        {

            yield return new WaitForSeconds(playDelay);

            // The delay is rerolled only after a play; when effects are off, the loop keeps
            // waiting with the last delay.
            if (!GetComponent<AudioSource>().isPlaying && !PlayerPrefsX.GetBool ("IsFxOff"))
			{
                GetComponent<AudioSource>().Play();
				playDelay = Random.Range(0, 20);
			}
			else if (PlayerPrefsX.GetBool("IsFxOff") && GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().Pause();
				Debug.Log("Stoppped");
			}
        }
    }
}
