// Stand-in for UnityEngine.GUI (Unity's engine is not available here): it draws nothing and keeps
// the labels drawn by OnGUI in the last frame, for the host's screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        internal static readonly List<string> s_Labels = new List<string>();

        public static void Label(Rect position, string text)
        {
            s_Labels.Add(text);
        }
    }
}
