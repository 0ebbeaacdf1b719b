// Stand-in for UnityEngine.Random: Unity's ranges over System.Random, with a seed that InitState sets.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        // In [0, 1], both ends included, as Unity's.
        public static float value => (float)(rng.Next() / (double)(int.MaxValue - 1));

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive) return rng.Next(minInclusive, maxExclusive);
            if (minInclusive > maxExclusive) return rng.Next(maxExclusive + 1, minInclusive + 1);
            return minInclusive;
        }
    }
}
