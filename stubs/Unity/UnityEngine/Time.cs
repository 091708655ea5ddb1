// Stand-in for UnityEngine.Time (Unity's engine is not available here).
// The clock runs as the frame loop steps it, so a run is the same however fast the machine is.
namespace UnityEngine
{
    public static class Time
    {
        // seconds since the start
        public static float realtimeSinceStartup { get; private set; }

        // the frame loop's entry: one frame of deltaTime seconds has passed
        public static void Advance(float deltaTime)
        {
            realtimeSinceStartup += deltaTime;
        }
    }
}
