/*
 * Starts the native Android mediation SDK. It gets the current Unity activity, takes that
 * activity's application context and passes it to the SDK's static start method.
 */
using UnityEngine;

namespace Assets.Mediation_SDK.Library
{
	public class AdSDK
	{

		public static void start()
		{
			AndroidJavaClass androidPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = androidPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject mContext = activity.Call<AndroidJavaObject>("getApplicationContext");
			AndroidJavaClass advertising = new AndroidJavaClass("com.ucweb.union.ads.mediation.MediationSdk");
			advertising.CallStatic("start", mContext);
		}
	}
}
