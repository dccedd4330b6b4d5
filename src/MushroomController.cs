/*
 * Sets the attached Animator's playback speed and switches on Animator bools once at start.
 */
using UnityEngine;

public class MushroomController : MonoBehaviour {

	public bool dulbe;
	public bool uthbeBosbe;

	private Animator anim;

	public float speed = 1;
	// Use this for initialization
	
	void Start () {
	
		anim = GetComponent<Animator>();
		// Scales playback of every state; 1 is normal speed.
		anim.speed = speed;
		
		if(dulbe){
			anim.SetBool("dulbe",true);
		}
		if(uthbeBosbe){
			anim.SetBool("bosbe",true);
		}
	}
}
