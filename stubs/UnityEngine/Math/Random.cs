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

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = s_Rng.NextDouble() * 2.0 * System.Math.PI, r = System.Math.Sqrt(s_Rng.NextDouble());
				return new Vector2((float)(r * System.Math.Cos(angle)), (float)(r * System.Math.Sin(angle)));
			}
		}
		public static Vector3 onUnitSphere
		{
			get
			{
				double z = s_Rng.NextDouble() * 2.0 - 1.0, angle = s_Rng.NextDouble() * 2.0 * System.Math.PI, r = System.Math.Sqrt(1.0 - z * z);
				return new Vector3((float)(r * System.Math.Cos(angle)), (float)(r * System.Math.Sin(angle)), (float)z);
			}
		}
		public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)System.Math.Pow(s_Rng.NextDouble(), 1.0 / 3.0); } }
	}
}
