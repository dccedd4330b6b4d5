// Stand-ins for the Java classes of the UC Union ads mediation SDK (MediationSdk, InterstitialAd, AdError)
// that the ad SDK wrapper reaches through AndroidJavaClass/AndroidJavaObject: a plain ad-service
// stand-in written from those calls (src/Assets/Mediation_SDK), not the SDK's code.
using UnityEngine;

namespace com.ucweb.union.ads.mediation
{
	public class MediationSdk
	{
		public static bool started;
		/// <summary>The context start was given.</summary>
		public static object context;

		static MediationSdk()
		{
			UnityHost.OnReset += () => { started = false; context = null; };
		}

		public static void start(object context)
		{
			Debug.Log("MediationSdk.start");
			MediationSdk.context = context;
			started = true;
		}
	}

	public class InterstitialAd
	{
		/// <summary>The activity the ad was created on.</summary>
		public readonly object activity;

		public InterstitialAd(object activity) { this.activity = activity; }
	}

	public class AdError
	{
		readonly int code;
		readonly string message;

		public AdError(int code, string message)
		{
			this.code = code;
			this.message = message;
		}

		public int getErrorCode() { return code; }

		public string getErrorMessage() { return message; }
	}
}
