using UnityEngine;

public class HideInOsx : MonoBehaviour {

	#if UNITY_STANDALONE_OSX
	void Awake () {
		this.gameObject.SetActive(false);
	}
	#endif
}
