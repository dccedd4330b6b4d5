/*
 * Handles a thrown ball's impacts. Hitting an object tagged Target hides and disables every
 * renderer and collider under that object's root, spawns deathFx at the first contact, adds a
 * score through Player.RunTimeScore and destroys the root. Any impact above speed 1 arms the hit
 * flag. FixedUpdate and BlastIceGola then turn a ball that stays at rest for a second into an
 * iceBlast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BhutMaro : MonoBehaviour
{
    public GameObject deathFx;
    public GameObject iceBlast;
	public GameObject bhootDeadSoundFx;
	public int khochaCount;

	private bool hit;

	void Start()
	{
		hit = false;
	}

    void OnCollisionEnter(Collision col)
    {
		if(GetComponent<Rigidbody>().velocity.sqrMagnitude > 1f)
		{
			hit = true;
		}
        switch (col.gameObject.tag)
        {
			case "Target":
            var rends = col.transform.root.gameObject.GetComponentsInChildren<Renderer>();
            foreach (Renderer rend in rends)
                rend.enabled = false;

            var cols = col.transform.root.gameObject.GetComponentsInChildren<Collider>();
            foreach (Collider coll in cols)
                coll.enabled = false;
           
			Instantiate(deathFx, col.contacts[0].point, Quaternion.identity);

                // The score stays 0 unless an EnemyHit sits under the target's root, in which case
                // its enemyPrice is used.
                int goldForHit = 0;
            if (col.transform.root.gameObject.GetComponentInChildren<EnemyHit>())
            {
                var enemyHit = col.transform.root.gameObject.GetComponentInChildren<EnemyHit>();
                goldForHit = enemyHit.enemyPrice;
                Debug.Log("Bhut found");
            }


				
			Player.RunTimeScore(goldForHit, 200);

			Destroy(col.transform.root.gameObject);

                break;
        }
    }


	void FixedUpdate()
	{
		if(hit)
		{
			// One blast check at a time: the flag is cleared here and set again once the check is
			// over, so a ball rolling on rests and is checked anew.
			if(GetComponent<Rigidbody>().velocity.sqrMagnitude <= 0.005f)
			{
				hit = false;
				StartCoroutine(BlastIceGola());
			}
		}
	}

	IEnumerator BlastIceGola()
	{
		yield return new WaitForSeconds(1f);
		hit = true;
		// Speed is checked again after the wait, so a ball nudged back into motion is kept.
		if(GetComponent<Rigidbody>().velocity.sqrMagnitude <= 0.005f)
		{
			Instantiate(iceBlast,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
