using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//This class instantiates magician sound effects and a poof of smoke under the birds and then destroys them amusingly after the game is lost.
public class DestroyBirdsOnLose : MonoBehaviour {
	public GameObject Blast;
	public GameObject magicianSound;
	/// <summary>
	/// This is static so that only one magician sound plays across all birds. Start resets it for
	/// each scene.
	/// </summary>
	public static bool hasInstantiated = false;
	void OnEnable(){
		GameManager.OnGameLost += DestroyBird;	
	}
	void OnDisable(){
		GameManager.OnGameLost -= DestroyBird;	
	}
	void Start(){
		hasInstantiated = false;
	}
	public void DestroyBird(){
		StartCoroutine(IDestroyBird());
	}
	/// <summary>
	/// After one second, a blast and "bird fuss" are spawned and the renderers are hidden. The
	/// object itself is left in place.
	/// </summary>
	IEnumerator IDestroyBird(){
		yield return new WaitForSeconds(1f);
		Instantiate(Blast,transform.position,Quaternion.identity);
		Instantiate(Resources.Load<GameObject>("bird fuss"),transform.position,Quaternion.identity);
		if(!hasInstantiated){
			hasInstantiated = true;
			Instantiate(magicianSound,transform.position,Quaternion.identity);
		}
		foreach(Renderer rend in GetComponentsInChildren<Renderer>()){
			rend.enabled = false;
		}
	}
}
