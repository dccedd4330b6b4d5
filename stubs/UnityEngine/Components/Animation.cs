// Stand-in for the Unity engine (UnityEngine.Animation, AnimationState, AnimationClip): not Unity's code, written for this project's scripts.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length = 1f;

		/// <summary>Host-side: a clip with a name and length in seconds.</summary>
		public static AnimationClip CreateBlank(string name, float length) { return new AnimationClip { name = name, length = length }; }
	}

	/// <summary>
	/// A clip's playback on an Animation. Time moves on with Time.time at speed while the state is playing and its
	/// Animation is active and enabled; a Once/Default state stops (time back to 0) when it runs past either end.
	/// </summary>
	public class AnimationState
	{
		internal Animation owner;
		string nameValue;
		internal AnimationClip clipValue;
		float lengthValue;
		float speedValue = 1f;
		float timeValue;
		float sync;
		internal bool playing;

		public WrapMode wrapMode = WrapMode.Default;

		internal AnimationState(Animation owner, string name, AnimationClip clip, float length)
		{
			this.owner = owner; nameValue = name; clipValue = clip; lengthValue = length;
		}

		public string name { get { return nameValue; } }
		public AnimationClip clip { get { return clipValue; } }
		public float length { get { return lengthValue; } }

		public float speed { get { Sync(); return speedValue; } set { Sync(); speedValue = value; } }
		public float time { get { Sync(); return timeValue; } set { Sync(); timeValue = value; } }
		/// <summary>Whether the state is playing (Unity: enabled).</summary>
		public bool enabled { get { Sync(); return playing; } set { Sync(); playing = value; } }

		bool Running { get { return playing && owner != null && owner.isActiveAndEnabled; } }

		internal void Sync() { Advance(Running); }

		internal void Advance(bool running)
		{
			float now = Time.time;
			if (running)
			{
				timeValue += (now - sync) * speedValue;
				WrapMode w = wrapMode == WrapMode.Default && owner != null ? owner.wrapMode : wrapMode;
				bool once = w == WrapMode.Default || w == WrapMode.Once;
				if (once && (speedValue > 0f && timeValue >= lengthValue || speedValue < 0f && timeValue <= 0f))
				{
					playing = false;
					timeValue = 0f;
				}
				else if (w == WrapMode.ClampForever)
				{
					if (timeValue > lengthValue) timeValue = lengthValue;
					if (timeValue < 0f) timeValue = 0f;
				}
			}
			sync = now;
		}

		internal void Start()
		{
			Sync();
			if (speedValue > 0f && timeValue >= lengthValue) timeValue = 0f;
			if (speedValue < 0f && timeValue <= 0f) timeValue = lengthValue;
			playing = true;
			sync = Time.time;
		}

		internal void Halt() { Sync(); playing = false; timeValue = 0f; }
	}

	/// <summary>
	/// Legacy Animation. The host gives it states with AddClip(clip, name) or, host-side, AddState(name, length).
	/// Play() plays the default clip (the clip field; the first state added when not set).
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;

		readonly List<AnimationState> states = new List<AnimationState>();
		[NoClone] bool autoPlayed;

		public AnimationState this[string name]
		{
			get { foreach (AnimationState s in states) if (s.name == name) return s; return null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			RemoveState(newName);
			states.Add(new AnimationState(this, newName, clip, clip.length));
			if (this.clip == null) this.clip = clip;
		}

		/// <summary>Host-side (not Unity's): adds a state with a clip of the given length in seconds; returns it.</summary>
		public AnimationState AddState(string name, float length)
		{
			var c = AnimationClip.CreateBlank(name, length);
			AddClip(c, name);
			return this[name];
		}

		void RemoveState(string name) { states.RemoveAll(s => s.name == name); }

		AnimationState DefaultState()
		{
			if (clip != null)
			{
				foreach (AnimationState s in states) if (s.clip == clip && s.name == clip.name) return s;
				foreach (AnimationState s in states) if (s.clip == clip) return s;
			}
			return states.Count > 0 && clip == null ? states[0] : null;
		}

		public bool isPlaying
		{
			get { foreach (AnimationState s in states) if (s.enabled) return true; return false; }
		}

		public bool Play()
		{
			AnimationState s = DefaultState();
			if (s == null) return false;
			StartOnly(s);
			return true;
		}

		void StartOnly(AnimationState s)
		{
			foreach (AnimationState o in states) if (o != s && o.enabled) o.Halt();
			s.Start();
		}

		public void Stop() { foreach (AnimationState s in states) s.Halt(); }

		public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(states).GetEnumerator(); }

		internal override void EngineEnable()
		{
			foreach (AnimationState s in states) s.Advance(false);
			if (playAutomatically && !autoPlayed)
			{
				AnimationState d = DefaultState();
				if (d != null) { autoPlayed = true; if (!isPlaying) StartOnly(d); }
			}
		}

		internal override void EngineDisable()
		{
			foreach (AnimationState s in states) s.Advance(s.playing);
		}
	}
}
