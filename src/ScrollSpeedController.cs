/*
 * Sets the assigned ScrollRect's scroll sensitivity to 1 when the scene starts.
 */
using UnityEngine;

public class ScrollSpeedController : MonoBehaviour {

	public UnityEngine.UI.ScrollRect scroll;

	void Start(){
		scroll.scrollSensitivity = 1f;
	}
}
