/*
 * Checks every frame and loads scene index 1 as soon as this object's particle system is no longer
 * playing.
 */
using UnityEngine;

public class ParticlePlay : MonoBehaviour {
	

    void Update()
    {
        if(!GetComponent<ParticleSystem>().isPlaying)
        {
            Application.LoadLevel(1);
        }
    }
}
