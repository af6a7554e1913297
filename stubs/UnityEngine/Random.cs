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

        public static void InitState(int s) => seed = s;

        /// <summary>min inclusive, max exclusive (min when max &lt;= min), as Unity.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        /// <summary>Both ends inclusive.</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);

        public static float value => (float)rng.NextDouble();

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f);
                return v;
            }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                Vector2 v;
                do v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f);
                return v;
            }
        }
    }
}
