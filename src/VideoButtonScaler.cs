/*
 * Empty component whose Awake does nothing, so attaching it has no effect.
 */
using UnityEngine;

public class VideoButtonScaler : MonoBehaviour {
	
	void Awake () {
	}
}
