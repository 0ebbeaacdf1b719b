// Stand-in for UnityEngine.Time: simulated time, advanced by the host a frame at a time.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Advances only by the host's dt, not by the wall clock that Unity reads.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad => time - levelLoadTime;
        /// <summary>
        /// Mirrors time here; Unity's fixedTime moves in fixedDeltaTime steps.
        /// </summary>
        public static float fixedTime => time;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get; private set; }
        private static float levelLoadTime;

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = levelLoadTime = 0f;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            deltaTime = System.Math.Min(dt, maximumDeltaTime) * timeScale;
            time += deltaTime;
        }

        internal static void MarkLevelLoad() => levelLoadTime = time;

        // Inside FixedUpdate deltaTime reads the fixed step, as in Unity.
        internal static void SetDeltaTime(float dt) => deltaTime = dt;
    }
}
