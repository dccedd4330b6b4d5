// Stand-ins for the Java classes of the Android player that the ad SDK wrapper reaches through
// AndroidJavaClass/AndroidJavaObject (src/Assets/Mediation_SDK): written from those calls, not Android's
// or Unity's code. The bridge finds these by their full (Java) class name.
using UnityEngine;

namespace android.content
{
	public class Context { }
}

namespace android.app
{
	public class Application : android.content.Context
	{
		public Application() { }
	}

	public class Activity : android.content.Context
	{
		readonly Application application;

		public Activity(Application application) { this.application = application; }

		public android.content.Context getApplicationContext() { return application; }
	}
}

namespace com.unity3d.player
{
	public class UnityPlayerActivity : android.app.Activity
	{
		public UnityPlayerActivity() : base(new android.app.Application()) { }
	}

	public class UnityPlayer
	{
		/// <summary>The running activity; a fresh one after each UnityHost.Reset.</summary>
		public static android.app.Activity currentActivity = new UnityPlayerActivity();

		static UnityPlayer()
		{
			UnityHost.OnReset += () => currentActivity = new UnityPlayerActivity();
		}
	}
}
