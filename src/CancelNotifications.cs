using UnityEngine;

public class CancelNotifications : MonoBehaviour 
{
	void Start(){
		#if UNITY_ANDROID
		AndroidNotificationManager.Instance.CancelAllLocalNotifications();
		#endif
	}
}
