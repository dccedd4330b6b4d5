/*
 * Clears the Animator's COME bool five seconds after StopAnimation is called, using a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class StopPurchaseAnimation : MonoBehaviour {
	private Animator anim;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}

	public void StopAnimation(){
		// Each call starts its own timer, and earlier timers keep running.
		StartCoroutine (Stop ());
	}

	IEnumerator Stop(){
		yield return new WaitForSeconds (5);
		anim.SetBool ("COME", false);
	}
}
