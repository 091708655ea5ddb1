// Stand-in for UnityEngine.Input (Unity's engine is not available here): the host sends pointer
// events to objects directly; a key press or a two-finger tap it sends holds for the next frame.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;

        internal static KeyCode? s_KeyDown;
        internal static int s_TouchCount;
        internal static bool s_MouseUp;

        public static int touchCount
        {
            get { return s_TouchCount; }
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_MouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeyDown == key;
        }

        internal static void EndFrame()
        {
            s_KeyDown = null;
            s_TouchCount = 0;
            s_MouseUp = false;
        }
    }
}
