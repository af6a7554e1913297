// Stand-in for the Unity engine's Random: a seedable System.Random (no engine here).
namespace UnityEngine
{
    public static class Random
    {
        static int currentSeed = 0;
        static System.Random rng = new System.Random(0);

        /// <summary>Setting it restarts the sequence (tests set it for repeatable runs).</summary>
        public static int seed
        {
            get => currentSeed;
            set { currentSeed = value; rng = new System.Random(value); }
        }

        /// <summary>min inclusive, max exclusive (min when max &lt;= min), as Unity.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        /// <summary>Both ends inclusive.</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }
}
