// Stands in for the Unity engine: Random, with a fixed seed (set again by StandIn.Reset) so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		const int Seed = 12345;
		static System.Random s_Random = new System.Random(Seed);

		public static float value { get { return (float)s_Random.NextDouble(); } }

		public static float Range(float minInclusive, float maxInclusive)
		{
			return minInclusive + (float)s_Random.NextDouble() * (maxInclusive - minInclusive);
		}

		public static int Range(int minInclusive, int maxExclusive)
		{
			return maxExclusive <= minInclusive ? minInclusive : s_Random.Next(minInclusive, maxExclusive);
		}

		internal static void Reset() { s_Random = new System.Random(Seed); }
	}
}
