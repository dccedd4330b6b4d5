// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent, UnityAction): not Unity's code, written for this project's scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	/// <summary>Listeners run in the order added; a listener that throws is logged and the rest still run.</summary>
	[Serializable]
	public abstract class UnityEventBase
	{
		internal abstract int Count { get; }
		public abstract void RemoveAllListeners();
		/// <summary>Host-side (not Unity's): how many listeners are attached.</summary>
		public int GetListenerCount() { return Count; }
		public int GetPersistentEventCount() { return 0; }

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
		internal override int Count { get { return calls.Count; } }
		public void AddListener(UnityAction call) { if (call != null) calls.Add(call); }
		public void RemoveListener(UnityAction call) { calls.Remove(call); }
		public override void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() { foreach (UnityAction c in calls.ToArray()) Run(() => c()); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		internal override int Count { get { return calls.Count; } }
		public void AddListener(UnityAction<T0> call) { if (call != null) calls.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
		public override void RemoveAllListeners() { calls.Clear(); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) Run(() => c(arg0)); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
		internal override int Count { get { return calls.Count; } }
		public void AddListener(UnityAction<T0, T1> call) { if (call != null) calls.Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { calls.Remove(call); }
		public override void RemoveAllListeners() { calls.Clear(); }
		public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> c in calls.ToArray()) Run(() => c(arg0, arg1)); }
	}
}
