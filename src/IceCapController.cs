/*
 * When hit by a Selected Ball, spawns audioS at the contact point. It then frees each wall part to
 * physics one frame apart, enabling its KillYourself timer and pushing it outward. Finally it
 * plays the Ice Wall audio unless effects are off, and destroys this cap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IceCapController : MonoBehaviour {

	public int capPrice = 1000;
	public GameObject audioS;
	public Rigidbody[] wallParts;
	
	/// <summary>
	/// Unity runs an IEnumerator collision message as a coroutine, which is what lets the loop
	/// yield between parts.
	/// </summary>
	IEnumerator OnCollisionEnter(Collision col)
    {
		switch(col.gameObject.tag)
		{
		case "Selected Ball":
			Instantiate(audioS, col.contacts[0].point, Quaternion.identity);
			foreach(var r in wallParts)
			{
				r.isKinematic = false;
				r.gameObject.GetComponent<KillYourself>().enabled = true;
				r.AddExplosionForce(50,r.transform.position,2);
				
				yield return null;
			}
			if(!PlayerPrefsX.GetBool("IsFxOff"))
            {
			    GameObject.FindGameObjectWithTag("Ice Wall").GetComponent<AudioSource>().enabled = true;
			    GameObject.FindGameObjectWithTag("Ice Wall").GetComponent<AudioSource>().Play();
            }
			Destroy(gameObject);
			
		
		break;
		}
	}
		
}
