using UnityEngine;

public class DisableInIOS : MonoBehaviour {
	
	void Start () 
	{
		#if UNITY_IOS
		this.gameObject.SetActive(false);
		#endif
	}
}
