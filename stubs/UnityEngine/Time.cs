// Stand-in for UnityEngine's Time (Unity engine, not available here): simulated time set by StandIn.Player.
namespace UnityEngine
{
    public static class Time
    {
        internal static double unscaled;
        internal static double scaled;

        /// <summary>
        /// Any value is kept here; Unity rejects an out-of-range timeScale.
        /// </summary>
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }
        public static float time => (float)scaled;
        public static float realtimeSinceStartup => (float)unscaled;

        internal static void Reset()
        {
            unscaled = scaled = 0;
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = 0f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
