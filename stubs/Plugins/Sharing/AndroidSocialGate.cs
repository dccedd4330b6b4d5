// Stand-in for the Android Native plug-in's share intent (AndroidSocialGate): a plain stand-in written
// from this project's calls (SocialControl), not the plug-in's code. It keeps the last share for tests.
using UnityEngine;

public class AndroidShare
{
	public string Message;
	public string PackageNamePattern;
}

public static class AndroidSocialGate
{
	/// <summary>The last share started, or null.</summary>
	public static AndroidShare LastShare { get; private set; }

	static AndroidSocialGate()
	{
		UnityHost.OnReset += () => LastShare = null;
	}

	/// <summary>packageNamePattern picks the app that receives the share (e.g. "twi", "facebook.katana").</summary>
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		Debug.Log("AndroidSocialGate: share to " + packageNamePattern + ": " + message);
		LastShare = new AndroidShare { Message = message, PackageNamePattern = packageNamePattern };
	}
}
