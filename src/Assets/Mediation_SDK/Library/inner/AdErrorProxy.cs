/*
 * Exposes a native Android ad error through AdError. Each getter calls a Java method on the
 * wrapped object, and getErrorMsg calls getErrorMessage.
 */
using System;
using Assets.Mediation_SDK.Library;
using UnityEngine;

namespace Assets.Mediation_SDK.Library.inner
{
	public class AdErrorProxy : AdError
	{
		private AndroidJavaObject mAndroidAdError;

		public AdErrorProxy(AndroidJavaObject adError)
		{
			mAndroidAdError = adError;
		}

		public override int getErrorCode()
		{
			return mAndroidAdError.Call<int>("getErrorCode");
		}

		public override string getErrorMsg()
		{
			return mAndroidAdError.Call<String>("getErrorMessage");
		}
	}
}
