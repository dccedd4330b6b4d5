/*
 * Plays this object's AudioSource once, 2.3 seconds after the object starts.
 */
using UnityEngine;
using System.Collections;

public class AudioPlayDelay : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start ()
	{
		yield return new WaitForSeconds(2.3f);

		GetComponent<AudioSource>().Play();

	}
	
}
