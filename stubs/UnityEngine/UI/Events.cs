// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent, UnityAction): not Unity's code, written for this project's scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>Listeners run in the order added; a listener that throws is logged and the rest still run.</summary>
	[Serializable]
	public abstract class UnityEventBase
	{
		internal static void Run(Action call)
		{
			try { call(); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { if (call != null) calls.Add(call); }
		public void Invoke() { foreach (UnityAction c in calls.ToArray()) Run(() => c()); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { if (call != null) calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) Run(() => c(arg0)); }
	}
}
