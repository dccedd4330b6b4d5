/*
 * Each target hit frees one randomly chosen child bird: it triggers "Open Mala" and enables that
 * bird's PathTest and Animator.
 */
using UnityEngine;

public class FreeBirdFromMala : MonoBehaviour 
{
	Animator malaAnim;
	PathTest[]	birdsPath;
	
	void Awake(){
		malaAnim = GetComponent<Animator>();
	}
	
	void OnEnable(){
		GameManager.OnTargetHit += OnTargetHit;
	}
	void OnDisable(){
		GameManager.OnTargetHit -= OnTargetHit;
	}
	
	void OnTargetHit () 
	{
		birdsPath = GetComponentsInChildren<PathTest>();
		
		// The integer Random.Range excludes its upper bound, so every index from 0 to Length−1 can
		// be chosen.
		PathTest	aBirb = birdsPath[Random.Range(0,birdsPath.Length)];
		if(malaAnim){
			malaAnim.SetTrigger("Open Mala");	
		}
		
		aBirb.enabled = true;
		
		Animator aBirbsAnim = aBirb.GetComponentInChildren<Animator>();
		if(aBirbsAnim){
			aBirbsAnim.enabled = true;
		}
		
		Debug.Log("freeing a bird");
	}
}
