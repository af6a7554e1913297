// Stand-in for the Unity engine's Time; Engine.Frame advances it (no engine here).
namespace UnityEngine
{
    public static class Time
    {
        internal static double scaledTime, realTime;

        /// <summary>Seconds of this frame, scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// Unity smooths this over recent frames; this stub returns deltaTime unchanged.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float realtimeSinceStartup => (float)realTime;
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        internal static double levelLoadTime;

        internal static void Reset()
        {
            scaledTime = realTime = levelLoadTime = 0;
            deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            // Unlike Unity, deltaTime is not capped at maximumDeltaTime here.
            deltaTime = dt * timeScale;
            scaledTime += deltaTime;
            realTime += dt;
            frameCount++;
        }
    }
}
