// Stand-in for the Stan's Assets plug-ins' SA_Singleton base: a lazily created shared instance, written
// from this project's calls (SA_Singleton<GooglePlayManager>.Instance), not the plug-in's code.
// UnityHost.Reset drops the instance.
using UnityEngine;

public abstract class SA_Singleton<T> where T : SA_Singleton<T>, new()
{
	static T instance;

	static SA_Singleton()
	{
		UnityHost.OnReset += () => instance = null;
	}

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = new T();
			return instance;
		}
	}
}
