// Stand-in for the Unity engine (UnityEngine.Animator, AnimatorStateInfo): not Unity's code, written for this project's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo { }

	/// <summary>
	/// Holds the parameters the scripts set and read; no state machine runs. Host-side (not Unity's): <see cref="TriggerLog"/>,
	/// <see cref="WasTriggered"/>.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;

		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		/// <summary>Host-side: every trigger set, in order.</summary>
		public readonly List<string> TriggerLog = new List<string>();

		public void SetTrigger(string name) { TriggerLog.Add(name); }
		/// <summary>Host-side: whether SetTrigger was ever called with the name.</summary>
		public bool WasTriggered(string name) { return TriggerLog.Contains(name); }

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}
}
