// Stand-in for the Unity engine (UnityEngine.Animator, AnimatorStateInfo): not Unity's code, written for this project's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string stateName;
		internal float normalizedTimeValue;
		internal float lengthValue;
		internal float speedValue;

		public bool IsName(string name) { return name != null && (name == stateName || name.EndsWith("." + stateName) && stateName != null); }
		public int shortNameHash { get { return Animator.StringToHash(stateName ?? ""); } }
		public int fullPathHash { get { return Animator.StringToHash("Base Layer." + (stateName ?? "")); } }
		public float normalizedTime { get { return normalizedTimeValue; } }
		public float length { get { return lengthValue; } }
		public float speed { get { return speedValue; } }
		public bool loop { get { return false; } }
	}

	/// <summary>
	/// Holds the parameters the scripts set and read; no state machine runs. Host-side (not Unity's): <see cref="TriggerLog"/>,
	/// <see cref="WasTriggered"/>, <see cref="GetTriggerCount"/>, <see cref="History"/>, <see cref="SetStateLength"/>.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public bool applyRootMotion;

		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly HashSet<string> triggers = new HashSet<string>();
		readonly Dictionary<string, float> stateLengths = new Dictionary<string, float>();

		/// <summary>Host-side: every trigger set, in order.</summary>
		public readonly List<string> TriggerLog = new List<string>();
		/// <summary>Host-side: every parameter change and Play, as "SetBool COME True", "SetTrigger Open", "Play Idle".</summary>
		public readonly List<string> History = new List<string>();

		string stateName = "";
		float stateTime;     // seconds into the current state, at stateSync
		float stateSync;     // Time.time when stateTime was last brought up to date

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name ?? "") h = (h ^ c) * 16777619;
				return h;
			}
		}

		public void SetTrigger(string name) { triggers.Add(name); TriggerLog.Add(name); History.Add("SetTrigger " + name); }
		public void ResetTrigger(string name) { triggers.Remove(name); History.Add("ResetTrigger " + name); }
		/// <summary>Host-side: whether the trigger is set and not yet reset.</summary>
		public bool IsTriggerSet(string name) { return triggers.Contains(name); }
		/// <summary>Host-side: whether SetTrigger was ever called with the name.</summary>
		public bool WasTriggered(string name) { return TriggerLog.Contains(name); }
		/// <summary>Host-side: how many times SetTrigger was called with the name.</summary>
		public int GetTriggerCount(string name) { int n = 0; foreach (string t in TriggerLog) if (t == name) n++; return n; }

		public void SetBool(string name, bool value) { bools[name] = value; History.Add("SetBool " + name + " " + value); }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void SetInteger(string name, int value) { ints[name] = value; History.Add("SetInteger " + name + " " + value); }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetFloat(string name, float value) { floats[name] = value; History.Add("SetFloat " + name + " " + value); }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }

		/// <summary>Host-side: the length in seconds GetCurrentAnimatorStateInfo reports for a state (1 when not set).</summary>
		public void SetStateLength(string stateName, float seconds) { stateLengths[stateName] = seconds; }

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			string n = stateName ?? "";
			int dot = n.LastIndexOf('.');
			if (dot >= 0) n = n.Substring(dot + 1);
			this.stateName = n;
			stateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * Length(n);
			stateSync = Time.time;
			History.Add("Play " + n);
		}

		float Length(string state) { return stateLengths.TryGetValue(state, out float l) && l > 0f ? l : 1f; }

		void Sync()
		{
			if (isActiveAndEnabled) stateTime += (Time.time - stateSync) * speed;
			stateSync = Time.time;
		}

		internal override void EngineEnable() { stateSync = Time.time; }
		internal override void EngineDisable() { stateTime += (Time.time - stateSync) * speed; stateSync = Time.time; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Sync();
			float len = Length(stateName);
			return new AnimatorStateInfo { stateName = stateName, lengthValue = len, normalizedTimeValue = stateTime / len, speedValue = speed };
		}

		public int layerCount { get { return 1; } }
	}
}
