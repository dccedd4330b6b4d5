/*
 * On enable, after a random 0.1 to 0.5 second delay, turns on the AudioSource and rewinds it to 0.
 * It waits 1 to 14 seconds, then advances the playback time frame by frame back to where it was.
 */
using UnityEngine;
using System.Collections;

public class SoundOffset : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	
		StartCoroutine(OffsetSound());
	}
	
	IEnumerator OffsetSound()
	{
		yield return new WaitForSeconds (Random.Range (0.1f, 0.5f));
		AudioSource sound = transform.GetComponent<AudioSource> ();
		sound.enabled = true;
		
		float tmpTime = sound.time;
		sound.time = 0;
		
		// The integer overload gives a whole number from 1 to 14.
		float wait = Random.Range (1, 15);
		
		yield return new WaitForSeconds (wait);
		
		while (sound.time < tmpTime ) 
		{
			sound.time += Time.deltaTime;
			yield return null;
		}
		
		sound.time = tmpTime;
	}
}
