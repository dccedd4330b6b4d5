/*
 * Destroys this object as soon as a per-frame check finds its AudioSource not playing.
 */
using UnityEngine;
using System.Collections;

public class Kill3DAudio : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start ()
	{
		while(GetComponent<AudioSource>().isPlaying)
		{
			yield return null;
		}
		Destroy(gameObject);
	}
	

}
