/*
 * Destroys this object after a random 3.5 to 5.5 seconds, first spawning fx at its position when
 * fx is set.
 */
using UnityEngine;
using System.Collections;

public class KillYourself : MonoBehaviour {

	public GameObject fx;
	
	// Use this for initialization
	IEnumerator Start ()
	{
		float wait = Random.Range(3.5f,5.5f);
		yield return new WaitForSeconds(wait);
		if(fx != null)
		{
			Instantiate(fx, transform.position, Quaternion.identity);
		}
		Destroy(gameObject);
		
	}
	
}
