// Stand-in for UnityEngine.Input (Unity's engine is not available here): the host sends pointer
// events to objects directly, so there are no touches and no mouse buttons to poll.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;

        public static int touchCount
        {
            get { return 0; }
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }
}
