using UnityEngine;
using UnityEngine.UI;

//This class Destroy the Cage, Play the animations of the bird and also freeze this object in case other physical object move it after the cage is destroyed.
public class CageBlast : MonoBehaviour {

	public int birdPrice = 1000;
	public GameObject[] extraCages;
	public GameObject cageBreakFx;
	[SerializeField]
	private GameObject scoreText;
	GameObject birdPath;
	[SerializeField]
	private GameObject remoteBirdPath;
	GameObject birdAnim;
	public HaturiAnimation haturiAnimation;
	bool hasHitMe;
	
	void Start(){
		hasHitMe = false;
		if(GetComponentInChildren<PathTest>()){

			birdPath = GetComponentInChildren<PathTest>().gameObject;

			birdAnim = birdPath.GetComponentInChildren<Animator>().gameObject;
		}
		else if(remoteBirdPath){

			birdAnim = remoteBirdPath.GetComponentInChildren<Animator>().gameObject;
		}


	}
	void OnCollisionEnter(Collision col){
		switch (col.gameObject.tag) {
			case "Selected Ball":
				FreeTheBird(col);
				break;
			default:
				break;
		}
		// Any non-ball object striking faster than sqrt(20), about 4.47 units per second relative
		// speed, also frees the bird. The ball itself frees it at any speed through the switch
		// above.
		if(
			!hasHitMe && col.relativeVelocity.sqrMagnitude > 20f 		
		   		&&
		   col.gameObject.tag != "Selected Ball"
		){

			FreeTheBird(col);

			// A bonus of a tenth of birdPrice is added for knock-on hits, for example 1000 / 10 =
			// 100.
			Player.RunTimeScore(Mathf.RoundToInt(birdPrice/10f),0);
		}
	}

	/// <summary>
	/// hasHitMe makes this run only once per cage, so a ball hit and a fast collision in the same
	/// frame cannot score or spawn effects twice.
	/// </summary>
	void FreeTheBird(Collision col){
		if(!hasHitMe){

			hasHitMe = true;

			GameManager.TargetHit();

			// If the hitting object's root holds a TNTController, the same tenth-price bonus is
			// added.
			if(col.transform.root.GetComponentInChildren<TNTController>()){
				Player.RunTimeScore(Mathf.RoundToInt(birdPrice/10f),0);
			}

			

			//Destroy All Extra requirement Cages
			if(extraCages.Length > 0){
				foreach(GameObject cage in extraCages){
					Destroy(cage);
				}
			}
			//If there "IS" A Path the Bird is Trapped into
			if(birdPath || remoteBirdPath){
				//If we have a local birdPath, remove it as Child and Enable It
				if(birdPath){
					// The path is detached before the cage destroys itself at the end of this
					// method, otherwise it would be destroyed along with the cage.
					birdPath.transform.parent = null;


					birdPath.GetComponent<PathTest>().enabled = true;
				}
				//At Last , put the round towards the camera
				birdAnim.transform.localRotation = Quaternion.Euler(0, 90, 0);

				//And Instantiate The Cage Breaking FX At The Collision Point
				if(cageBreakFx){
					Instantiate(cageBreakFx,col.contacts[0].point,Quaternion.identity);
				}

				//Extreme Last , Start the Bird Running animation.
				birdAnim.GetComponent<Animator>().enabled = true;
				//If Haturi Was Also Present on the Level then play that also if all other birds are out.
				if(haturiAnimation && GameObject.FindGameObjectsWithTag("Target").Length <= 1){
					haturiAnimation.enabled = true;
				}
			}
			//Else, If There Was No Path , Just instantiate the cage Breaking FX Only
			else{
				if(cageBreakFx){
					Instantiate(cageBreakFx,col.contacts[0].point,Quaternion.identity);
				}
			}
			//If There was an Extra Highscore Text
			if(scoreText){
				Instantiate(scoreText,col.contacts[0].point,Quaternion.identity);
			}
			//IF there WAS A Cage Breaking SOund On this gameObj then play it and destroy the cage.
			AudioSource audSrc = GetComponent<AudioSource>();
			
			// The break sound plays on a new, unparented object so it keeps playing after this
			// cage is destroyed. AudioDie is attached to it.
			if(
				audSrc && !PlayerPrefsX.GetBool("IsFxOff")
				&&
				!audSrc.isPlaying && audSrc.isActiveAndEnabled
			){
				GameObject sndObj = new GameObject("BreakFx");
				AudioSource aud = sndObj.AddComponent<AudioSource>();
				aud.clip = audSrc.clip;
				aud.outputAudioMixerGroup = audSrc.outputAudioMixerGroup;
				aud.Play();
				sndObj.AddComponent<AudioDie>();
				sndObj.transform.SetParent(null);
			}
			
			Destroy(this.gameObject);		
		}
		
	}

	/// <summary>
	/// This is a scripted free with no collision, so effects spawn at the cage position, and the
	/// cage is destroyed after a one second delay.
	/// </summary>
	public void DemoFreeBird(){
		//Destroy All Extra requirement Cages
		if(extraCages.Length > 0){
			foreach(GameObject cage in extraCages){
				Destroy(cage);
			}
		}

		//If there "IS" A Path the Bird is Trapped into
		if(birdPath){
			if(birdPath.GetComponent<Rigidbody>()){
				birdPath.GetComponent<Rigidbody>().isKinematic = true;
			}
			if(birdPath.GetComponent<Collider>()){
				birdPath.GetComponent<Collider>().enabled = false;
			}
			if(birdPath.GetComponents<iTween>().Length > 0){
				foreach(iTween shift in birdPath.GetComponents<iTween>()){
					shift.enabled = true;
				}
			}
			//If we have a local birdPath, remove it as Child and Enable It
			birdPath.transform.parent = null;
			birdPath.transform.localScale = Vector3.one;
			
			//At Last , put the round towards the camera
			birdAnim.transform.localRotation = Quaternion.Euler(0, 90, 0);

			//And Instantiate The Cage Breaking FX At The Collision Point
			if(cageBreakFx){
				Instantiate(cageBreakFx,transform.position,Quaternion.identity);
			}
			// Only the first iTween is disabled again after all of them were enabled above.
			iTween moveThing = birdPath.GetComponent<iTween>();
			if(moveThing){
				moveThing.enabled = false;
			}
			//Extreme Last , Start the Bird Running animation.
			birdAnim.GetComponent<Animator>().enabled = true;
			birdPath.GetComponent<PathTest>().enabled = true;
			//If Haturi Was Also Present on the Level then play that also if all other birds are out.
			if(haturiAnimation && GameObject.FindGameObjectsWithTag("Target").Length <= 1){
				haturiAnimation.enabled = true;
			}

		}
		//Else, If There Was No Path , Just instantiate the cage Breaking FX Only
		else{
			if(cageBreakFx){
				Instantiate(cageBreakFx,transform.position,Quaternion.identity);
			}
		}
		Destroy(this.gameObject,1f);
	}
}
