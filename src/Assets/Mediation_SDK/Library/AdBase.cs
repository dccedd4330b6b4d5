using UnityEngine;

namespace Assets.Mediation_SDK.Library
{
	/// <summary>
	/// Base of the ad formats: holds the current activity, found as AdSDK.start finds it, and the
	/// Java ad object the format creates.
	/// </summary>
	public abstract class AdBase
	{
		protected AndroidJavaObject mActivity;
		protected AndroidJavaObject mAndroidAd;

		protected AdBase()
		{
			AndroidJavaClass androidPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			mActivity = androidPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		}
	}
}
