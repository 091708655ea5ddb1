// Stand-in for UnityEngine.Time (Unity's engine is not available here).
// The clock runs as the frame loop steps it, so a run is the same however fast the machine is.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }

        // seconds since the start, whatever the time scale
        public static float realtimeSinceStartup { get; private set; }

        internal static void BeginFrame(float unscaledDeltaTime)
        {
            realtimeSinceStartup += unscaledDeltaTime;
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }
}
