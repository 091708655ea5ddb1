// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity's engine is not available here): there
// are no scene files, so loading a scene runs what the host registered for its name
// (EngineHost.RegisterScene), which builds the scene's objects in code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            Action build;
            if (!s_Scenes.TryGetValue(sceneName, out build))
            {
                Debug.LogError("no scene " + sceneName);
                return;
            }
            build();
        }
    }
}
