/*
 * Waits for this object's particle system to stop, then destroys the object two seconds later.
 * Without a particle system, nothing happens.
 */
using UnityEngine;
using System.Collections;

public class KillParticle : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start ()
	{
		ParticleSystem ps = GetComponent<ParticleSystem>();
		
		if(ps != null)
		{
			while(ps.isPlaying)
				yield return null;
			
			yield return new WaitForSeconds(2);
			
			Destroy(gameObject);
		}
	}
	
}
