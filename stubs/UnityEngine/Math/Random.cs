// Stand-in for the Unity engine (UnityEngine.Random): not Unity's code, written for this project's scripts.
namespace UnityEngine
{
	/// <summary>Static random numbers backed by System.Random. Tests fix the sequence with InitState(seed).</summary>
	public static class Random
	{
		static System.Random s_Rng = new System.Random();

		static Random()
		{
			// A host reset starts an unseeded sequence again, as a fresh player launch would.
			UnityHost.OnReset += () => { s_Rng = new System.Random(); };
		}

		public static void InitState(int seed) { s_Rng = new System.Random(seed); }

		/// <summary>A float in [0, 1], both ends included.</summary>
		public static float value { get { return (float)(s_Rng.Next(0, 16777217) / 16777216.0); } }

		/// <summary>A float between min and max, both included; reversed bounds are allowed.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>An int from min up to but excluding max; min when they are equal. Reversed bounds give (max, min].</summary>
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return (int)(min + (long)(s_Rng.NextDouble() * ((long)max - min)));
			return (int)(min - (long)(s_Rng.NextDouble() * ((long)min - max)));
		}
	}
}
