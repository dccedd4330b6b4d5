/*
 * A component whose Awake body is empty, so it performs no action on load.
 */
using UnityEngine;

public class HideQuitButton : MonoBehaviour {

	void Awake(){
	}
}
