/*
 * Exposes an array of targets, set in the Inspector, and a tag name that defaults to "Target".
 */
using UnityEngine;

public class TargetFinder : MonoBehaviour {

	public GameObject[] targets;
	public string tagToFind = "Target";
	
	void Start(){
	
	}
}
