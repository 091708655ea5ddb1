// Stand-in for UnityEngine.Screen (Unity's engine is not available here): a portrait phone screen.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        // no notch: the whole screen is safe
        public static Rect safeArea
        {
            get { return new Rect(0f, 0f, width, height); }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height }; }
        }
    }
}
