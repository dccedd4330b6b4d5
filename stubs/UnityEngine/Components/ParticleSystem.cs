// Stand-in for the Unity engine (UnityEngine.ParticleSystem): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	/// <summary>
	/// Emits nothing; keeps play state by Time.time. Playing lasts duration seconds (loop: until stopped). With playOnAwake
	/// it starts when its object becomes active. Play/Stop/Pause/Clear act on child systems too unless withChildren is false.
	/// Host-side (not Unity's): <see cref="playCount"/>, <see cref="stopCount"/>.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public bool loop = true;
		public bool playOnAwake = true;
		public float startSize = 1f;
		public Color startColor = Color.white;
		public float startLifetime = 5f;
		public float startSpeed = 5f;
		public float startDelay;
		public float startRotation;
		public float gravityModifier;
		public float playbackSpeed = 1f;
		public int maxParticles = 1000;
		bool emissionEnabled = true;
		float emissionRate = 10f;

		/// <summary>Host-side: how many times Play started this system (playOnAwake included); how many times Stop was called.</summary>
		public int playCount, stopCount;

		[NoClone] bool playing;
		[NoClone] bool paused;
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
			public float rateOverTimeMultiplier
			{
				get { return system != null ? system.emissionRate : 0f; }
				set { if (system != null) system.emissionRate = value; }
			}
		}

		public EmissionModule emission { get { return new EmissionModule { system = this }; } }
		public bool enableEmission { get { return emissionEnabled; } set { emissionEnabled = value; } }
		public float emissionRateValue { get { return emissionRate; } set { emissionRate = value; } }

		void Sync()
		{
			float now = Time.time;
			if (playing && !paused)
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

		public bool isPlaying { get { Sync(); return playing && !paused; } }
		public bool isPaused { get { Sync(); return playing && paused; } }
		public bool isStopped { get { Sync(); return !playing; } }
		public bool isEmitting { get { return isPlaying && emissionEnabled; } }
		public float time { get { Sync(); return elapsed; } set { Sync(); elapsed = value; } }
		public int particleCount { get { return isPlaying && emissionEnabled ? 1 : 0; } }

		/// <summary>Alive while playing, and for startLifetime after a non-looping run ends (its last particles).</summary>
		public bool IsAlive(bool withChildren = true)
		{
			Sync();
			if (playing) return true;
			return !loop && elapsed > 0f && elapsed < startDelay + duration + startLifetime;
		}

		ParticleSystem[] Targets(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		}

		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) p.PlayOne(); }
		void PlayOne()
		{
			Sync();
			if (playing && paused) { paused = false; return; }
			if (playing) return;
			playing = true; paused = false; elapsed = 0f;
			playCount++;
		}

		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) { p.Sync(); p.playing = false; p.paused = false; p.stopCount++; } }

		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) { p.Sync(); if (p.playing) p.paused = true; } }

		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) { p.Sync(); if (!p.playing) p.elapsed = 0f; } }

		public void Simulate(float t, bool withChildren = true, bool restart = true)
		{
			foreach (ParticleSystem p in Targets(withChildren))
			{
				p.Sync();
				if (restart) p.elapsed = 0f;
				p.elapsed += t;
				p.playing = true; p.paused = true;
			}
		}

		public void Emit(int count) { }

		internal override void EngineEnable()
		{
			sync = Time.time;
			if (playOnAwake) { playing = false; paused = false; PlayOne(); }
		}
	}
}
