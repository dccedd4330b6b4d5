/*
 * Holds banner settings and logs banner events. Start keeps the object across scene loads when
 * dontDestroy is set. The enable and remove methods only write log messages.
 */
using UnityEngine;

public class IAd: MonoBehaviour {

	public bool showOnTop = true;
	public bool dontDestroy = true;
	public static bool visible = true;
	
	#region MonoBehaviour
	void Start()
	{
		if (dontDestroy)
			DontDestroyOnLoad(gameObject);
		Debug.Log("Creating iAd banner");
	}
	
	void OnBannerLoaded()
	{
		Debug.Log("Ad banner Loaded!\n");
	}
	#endregion
	
	public void EnableBanner()
	{
		Debug.Log("Ad banner Removed!\n");
	}
	
	public void RemoveBanner()
	{
		Debug.Log("Ad banner Removed!\n");
	}
}
