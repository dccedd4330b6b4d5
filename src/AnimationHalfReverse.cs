/*
 * Drives a legacy Animation clip's playback time from the object's height instead of elapsed time,
 * so moving the object vertically scrubs the clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimationHalfReverse : MonoBehaviour {

	public float multiplier = .3f;
	public bool playReverse;

	string stateName;
	float animTime, animLength;

	
	IEnumerator Start () {
		foreach (AnimationState state in GetComponent<Animation>()) {
			stateName = state.name;
		}
		
		GetComponent<Animation>()[stateName].time = 0f;
		
		yield return null;
		
		animLength = GetComponent<Animation>()[stateName].length;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		if(transform.position.y > 1500){
			return;
		}
		if(transform.position.y <= -500){
			return;
		}
		
		if(!GetComponent<Animation>().enabled) {
			
			GetComponent<Animation>().enabled = true;
			
			GetComponent<Animation>()[stateName].time = 0;
		}
		if(!GetComponent<Animation>().isPlaying) {
			GetComponent<Animation>().Play();	
		}
		
		// When playReverse is set, the time is y times multiplier, so y 100 × 0.3 gives 30;
		// otherwise it is animLength minus that value.
		animTime = (playReverse)? transform.position.y * multiplier	 :	animLength - transform.position.y * multiplier;	
		
		GetComponent<Animation>()[stateName].time =   animTime;
	}
}
