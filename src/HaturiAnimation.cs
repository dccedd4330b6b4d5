/*
 * Sets every clip on the Animation to normal speed and rewinds, waits each frame until playback
 * stops, then plays the default clip; does nothing without an Animation.
 */
using UnityEngine;
using System.Collections;

public class HaturiAnimation : MonoBehaviour {

	 IEnumerator Start () {
		if(GetComponent<Animation>())
        {
        	foreach(AnimationState state in GetComponent<Animation>()){
	        	state.speed = 1;
	    	}

	    	GetComponent<Animation>().Rewind();
	    	while(GetComponent<Animation>().isPlaying)
	    	{
	    		yield return null;
	    	}
	    	GetComponent<Animation>().Play();
    	}
	}
}
