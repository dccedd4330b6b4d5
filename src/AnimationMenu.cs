/*
 * Logs a message whenever any collider enters this trigger, and a second one when its tag is
 * Scroll.
 */
using UnityEngine;

public class AnimationMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		switch(col.gameObject.tag)
		{
		case "Scroll":
			Debug.Log("Scroll hit");
			break;
		}
		Debug.Log("Scroll hit");
	}

}
