using UnityEngine;
using System.Collections;

//The class planted in the middle explosive or normal Targets u have in Shotofy . 
//it contains fractured sets ( just a fractured kit )
//and plays one of them when hit by a fracture target.

public class FractureReplacement : MonoBehaviour {

	public GameObject[] fractureSets;
	// Use this for initialization
	void Start () {
	
	}
	
	IEnumerator	OnCollisionEnter(Collision col){
		switch (col.gameObject.tag) {
		// Only Fracture Target hits swap this object for a randomly chosen fractured set. With no
		// sets, nothing happens.
		case "Fracture Target":
				if(fractureSets.Length > 0){
					GetComponent<Renderer>().enabled = false;
					GetComponent<Collider>().enabled = false;
					int index = Random.Range(0,fractureSets.Length);
					GameObject frac = Instantiate(fractureSets[index],transform.position,Quaternion.identity);
					frac.transform.localRotation = Quaternion.identity;
					frac.transform.localScale = Vector3.one;
				

					Rigidbody[] pieces = frac.GetComponentsInChildren<Rigidbody>();
					foreach(Rigidbody piece in pieces){
						// A force of 20 within a radius of 2, from this object's position,
						// scatters the pieces.
						piece.AddExplosionForce (20, this.transform.position,2f);

					}
					// The object is hidden and its collider disabled right away, then it is
					// destroyed 5 seconds later.
					yield return new WaitForSeconds(5f);
					Destroy(this.gameObject);
				}
			break;
		} 
	}
}
