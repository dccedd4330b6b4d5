/*
 * When the screen's height/width ratio is above 1.4, sets the orthographic size to 1.35 and local
 * y to 352. For example, 1920 / 1080 ≈ 1.78 qualifies, while 1024 / 768 ≈ 1.33 does not.
 */
using UnityEngine;

public class UICamAspect : MonoBehaviour {

	void Start () {

		float width = Screen.width;
		float height = Screen.height;
		float ratio = height/width;

		if(ratio > 1.4f){
			GetComponent<Camera>().orthographicSize = 1.35f;
			transform.localPosition = new Vector3 (transform.position.x, 352, transform.position.z);
		}
	}

}
