/*
 * Five seconds after the object starts, enables its Animator and AudioSource and plays that audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationWait : MonoBehaviour {

	private IEnumerator Start()
	{
		yield return new WaitForSeconds (5.0f);
		
		GetComponent<Animator>().enabled = true;
		
		AudioSource asc = transform.GetComponent<AudioSource> ();
		asc.enabled = true;
		asc.Play ();
	}
}
