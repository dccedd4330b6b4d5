/*
 * On a ball hit or a hard enough impact, plays the rescue sound and break effect, then detaches
 * every listed bird path and enables its PathTest. It then enables the bird animators, swaps in
 * kanaMat and turns off the pata animator and its own collider.
 */
using UnityEngine;

public class CageBlastExtended : MonoBehaviour {
	public GameObject cageBreakFx;
	public AudioClip kanaClip;
	public GameObject[] birdPaths;
	public GameObject[] birdAnims;
	public Material kanaMat;
	public Animator pata;
	public HaturiAnimation haturiAnimation;

	void Start(){

	}

	void OnCollisionEnter(Collision col){
		switch (col.gameObject.tag) {
			case "Selected Ball":
				Debug.Log("Ball Hit");
				FreeTheBird(col);
				break;
			default:
				break;
		}
		// Objects other than the ball count only when the squared relative speed exceeds 20, which
		// is about 4.47 units per second.
		if(
			col.relativeVelocity.sqrMagnitude > 20f 
				&&
			col.gameObject.tag != "Selected Ball"
		){

			FreeTheBird(col);
			Debug.Log(col.relativeVelocity.sqrMagnitude);
		}
	}
	
	void FreeTheBird(Collision col){

		GameObject.FindGameObjectWithTag("GameController").GetComponent<AudioFxController>().PlayRescueFx();
		
		Instantiate(cageBreakFx,col.contacts[0].point,Quaternion.identity);

		//If there "IS" A Path the Bird is Trapped into
		foreach(GameObject bird in birdPaths){
			// Each bird gets a new AudioSource even when no clip is played.
			AudioSource audSrc = bird.AddComponent<AudioSource>();
			if(kanaClip && !PlayerPrefsX.GetBool("IsFxOff")) {
				audSrc.clip = kanaClip;
				audSrc.Play();
			}
			
			//If we have a local birdPath, remove it as Child and Enable It
			bird.transform.parent = null;
			bird.transform.localScale = Vector3.one;
			
			iTween moveThing = bird.GetComponent<iTween>();
			if(moveThing){
				moveThing.enabled = false;
			}

			bird.GetComponent<PathTest>().enabled = true;
		}
		
		//Extreme Last , Start the Bird Running animation.
		foreach(GameObject anim in birdAnims){
			anim.transform.localRotation = Quaternion.Euler(0, 90, 0);
			anim.GetComponent<Animator>().enabled = true;
		}		
		GetComponent<Renderer>().material = kanaMat;
		pata.enabled = false;
		// With the collider off, no further collisions reach this object to run the rescue again.
		GetComponent<Collider>().enabled = false;
		if(haturiAnimation){
			haturiAnimation.enabled = true;
		}
		
	}
	
}
