// Stand-in for the Unity engine: Random (one shared generator).
using System;

namespace UnityEngine
{
	public sealed class Random
	{
		private static System.Random s_Rng = new System.Random();
		private static readonly object s_Lock = new object();

		public static int seed
		{
			set
			{
				lock (s_Lock)
					s_Rng = new System.Random(value);
			}
		}

		// A float in [0, 1], both ends included.
		public static float value
		{
			get
			{
				lock (s_Lock)
					return (float)(s_Rng.Next(0, 0x1000001) / (double)0x1000000);
			}
		}

		// [min, max] for floats.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// [min, max) for ints; min when max <= min.
		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			lock (s_Lock)
				return s_Rng.Next(min, max);
		}
	}
}
