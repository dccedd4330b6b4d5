// Stand-in for the Unity engine (UnityEngine.ParticleSystem): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	/// <summary>
	/// Emits nothing; keeps play state by Time.time. Playing lasts duration seconds (loop: until stopped). With playOnAwake
	/// it starts when its object becomes active. Play/Stop act on child systems too.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public bool loop = true;
		public bool playOnAwake = true;
		public float startSize = 1f;
		public Color startColor = Color.white;
		public float startDelay;
		public float playbackSpeed = 1f;
		bool emissionEnabled = true;

		[NoClone] bool playing;
		[NoClone] float elapsed;
		[NoClone] float sync;

		public struct EmissionModule
		{
			internal ParticleSystem system;
			public bool enabled
			{
				get { return system != null && system.emissionEnabled; }
				set { if (system != null) system.emissionEnabled = value; }
			}
		}

		public EmissionModule emission { get { return new EmissionModule { system = this }; } }
		public bool enableEmission { get { return emissionEnabled; } set { emissionEnabled = value; } }

		void Sync()
		{
			float now = Time.time;
			if (playing)
			{
				if (gameObject == null || !gameObject.activeInHierarchy) { playing = false; elapsed = 0f; }
				else
				{
					elapsed += (now - sync) * playbackSpeed;
					if (!loop && elapsed >= startDelay + duration) { playing = false; }
				}
			}
			sync = now;
		}

		public bool isPlaying { get { Sync(); return playing; } }

		ParticleSystem[] Targets() { return GetComponentsInChildren<ParticleSystem>(true); }

		public void Play() { foreach (ParticleSystem p in Targets()) p.PlayOne(); }
		void PlayOne()
		{
			Sync();
			if (playing) return;
			playing = true; elapsed = 0f;
		}

		public void Stop() { foreach (ParticleSystem p in Targets()) { p.Sync(); p.playing = false; } }

		internal override void EngineEnable()
		{
			sync = Time.time;
			if (playOnAwake) { playing = false; PlayOne(); }
		}
	}
}
