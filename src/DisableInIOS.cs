using UnityEngine;

public class DisableInIOS : MonoBehaviour {
	
	void Start () 
	{
		#if UNITY_ANDROID
		this.gameObject.SetActive(true);
		#endif
	}
}
