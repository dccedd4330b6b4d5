/*
 * Creates the native Android interstitial ad for mActivity and also assigns it to mAndroidAd.
 * Dispose does nothing.
 */
using System;
using UnityEngine;

namespace Assets.Mediation_SDK.Library
{
	public class Interstitial : AdBase, IDisposable
	{
		private AndroidJavaObject mAndroidInterstitialAd;

		public Interstitial()
		{
			mAndroidInterstitialAd = new AndroidJavaObject("com.ucweb.union.ads.mediation.InterstitialAd", mActivity);
			mAndroidAd = mAndroidInterstitialAd;
		}

		public void Dispose()
		{}
	}
}
