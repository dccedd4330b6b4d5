// Stand-in for the Unity engine (UnityEngine.AudioSource, AudioClip, AudioListener, UnityEngine.Audio.AudioMixerGroup): not Unity's code, written for this project's scripts.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object { }
}

namespace UnityEngine
{
	public class AudioClip : Object
	{
		int samplesValue;
		int frequencyValue = 44100;

		public float length { get { return frequencyValue > 0 ? (float)samplesValue / frequencyValue : 0f; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samplesValue = lengthSamples, frequencyValue = frequency };
		}

		/// <summary>Host-side (not Unity's): a silent clip of the given length in seconds.</summary>
		public static AudioClip CreateBlank(string name, float seconds)
		{
			return Create(name, (int)System.Math.Round(seconds * 44100.0), 1, 44100, false);
		}
	}

	public static class AudioListener
	{
		static bool pauseValue;
		static float pausedAt;
		static float pausedTotal;

		/// <summary>While true, sources (other than those with ignoreListenerPause) hold their place.</summary>
		public static bool pause
		{
			get { return pauseValue; }
			set
			{
				if (pauseValue == value) return;
				pauseValue = value;
				if (value) pausedAt = Time.unscaledTime; else pausedTotal += Time.unscaledTime - pausedAt;
			}
		}

		/// <summary>Audio's clock: unscaled time (audio ignores Time.timeScale) less the time the listener spent paused.</summary>
		internal static float Clock(bool ignorePause)
		{
			if (ignorePause) return Time.unscaledTime;
			return (pauseValue ? pausedAt : Time.unscaledTime) - pausedTotal;
		}

		static AudioListener() { UnityHost.OnReset += () => { pauseValue = false; pausedAt = pausedTotal = 0f; }; }
	}

	/// <summary>
	/// Plays nothing; keeps the playback position by the clock: a clip plays for clip.length / |pitch| seconds of unscaled
	/// time (loop: until stopped). Host-side (not Unity's): <see cref="PlayLog"/>, <see cref="playCount"/>.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public bool ignoreListenerPause;
		public AudioMixerGroup outputAudioMixerGroup;

		/// <summary>Host-side: the name of the clip at each Play, in order.</summary>
		public readonly List<string> PlayLog = new List<string>();
		/// <summary>Host-side: how many times Play started the source.</summary>
		public int playCount;

		[NoClone] bool playing;
		[NoClone] bool paused;
		[NoClone] float position;   // seconds into the clip, at sync
		[NoClone] float sync;

		float Now { get { return AudioListener.Clock(ignoreListenerPause); } }
		float Rate { get { return System.Math.Abs(pitch); } }

		void Sync()
		{
			float now = Now;
			if (playing && !paused)
			{
				float dt = now - sync;
				position += dt * Rate;
				float len = clip != null ? clip.length : 0f;
				if (len <= 0f) { playing = false; position = 0f; }
				else if (position >= len)
				{
					if (loop) position %= len;
					else { playing = false; position = 0f; }
				}
			}
			sync = now;
		}

		public bool isPlaying
		{
			get
			{
				if (!isActiveAndEnabled) return false;
				Sync();
				return playing && !paused;
			}
		}

		public float time
		{
			get { Sync(); return position; }
			set { Sync(); position = System.Math.Max(0f, value); }
		}

		public void Play()
		{
			Sync();
			PlayLog.Add(clip != null ? clip.name : null);
			if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			if (clip == null) return;
			playCount++;
			playing = true; paused = false; position = 0f;
		}

		public void Pause() { Sync(); if (playing) paused = true; }
		public void Stop() { Sync(); playing = false; paused = false; position = 0f; }

		/// <summary>Host-side: whether the source is paused mid-clip.</summary>
		public bool isPaused { get { Sync(); return playing && paused; } }

		internal override void EngineEnable()
		{
			sync = Now;
			if (playOnAwake && clip != null) Play();
		}

		internal override void EngineDisable() { Stop(); }
	}
}
