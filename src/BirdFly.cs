/*
 * After touching an object tagged Respawn, the bird waits 0.2 seconds and is pushed up and
 * sideways with random force. It then flips its direction and horizontal scale for the next
 * bounce.
 */
using UnityEngine;
using System.Collections;

public class BirdFly : MonoBehaviour {

	int flip;

	void Start ()
    {
        flip = (int)transform.localScale.x;
    }
	
	IEnumerator OnCollisionEnter2D(Collision2D col)
    {
		if(col.gameObject.tag == "Respawn")
        {
            yield return new WaitForSeconds(0.2f);
            // The sign comes from flip. For example, a flip of -1 gives -49999 to -20000, because
            // the int upper bound is excluded.
            int forceX = Random.Range(20000, 50000) * flip;
            int forceY = Random.Range(30000, 80000);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(forceX, forceY));
            flip = flip == 1 ? -1 : 1;
            transform.localScale = new Vector3(flip, 1f, 1f);
        }	
	}
}
