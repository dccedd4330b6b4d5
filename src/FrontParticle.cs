/*
 * Draws this particle system's renderer on the Foreground sorting layer at order 10, so it appears
 * above lower orders.
 */
using UnityEngine;

public class FrontParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Foreground";
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 10;

	}
	

}
