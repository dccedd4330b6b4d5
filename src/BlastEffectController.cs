/*
 * Reports a ball death unless a wish bird was generated, then destroys its own object once its
 * particle system stops playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlastEffectController : MonoBehaviour {
	
	// Use this for initialization
	IEnumerator Start () {
        if(!WishBirdGenerator.hasGeneratedWishBird)
        GameManager.BallDied();

        ParticleSystem ps=GetComponent<ParticleSystem>();
        while(ps.isPlaying)
        {
            yield return null;
        }
        Destroy(gameObject);

    }
	
}
