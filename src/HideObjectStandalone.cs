/*
 * A component whose Awake body is empty, so it performs no action on load.
 */
using UnityEngine;

public class HideObjectStandalone : MonoBehaviour {

	void Awake(){
	}
	
}
