using System;
using com.bribevex.Common;
using com.bribevex.Context.Game;
using com.bribevex.shell;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Player
{
    /// <summary>
    /// The objects the game scene file would hold, built in code: the UI root with a template
    /// canvas per sorting layer, the UI cameras and overlays, the main camera, the event system, the
    /// objects native code sends its callbacks to and last the GameRoot, whose Awake starts the game.
    /// </summary>
    public static class GameScene
    {
        // the first scene, the shell's: its Shell downloads the app info, then loads the game scene
        public static void BuildShell()
        {
            EngineHost.RegisterScene("Game", () => Build());
            _ = UnitySingletonPersistent<Shell>.Instance;
        }

        public static GameObject Build()
        {
            GameObject mainCamera = new GameObject("Main Camera") { tag = Tag.MainCamera.ToString() };
            mainCamera.AddComponent<Camera>();

            GameObject uiRoot = new GameObject("UIRoot", typeof(RectTransform)) { tag = Tag.UIRoot.ToString(), layer = (int)Layer.UI };
            Camera ui2DCamera = Child(uiRoot, "UI2DCamera").AddComponent<Camera>();
            Child(uiRoot, "UI3DCamera").AddComponent<Camera>().enabled = false;
            foreach (SortingLayerType layer in Enum.GetValues(typeof(SortingLayerType)))
            {
                GameObject canvasObject = Child(uiRoot, layer.ToString());
                Canvas canvas = canvasObject.AddComponent<Canvas>();
                canvas.sortingLayerName = layer.ToString();
                canvas.worldCamera = ui2DCamera;
                canvasObject.SetActive(false);
            }
            foreach (string overlay in new[] { "UIMask", "WaitServerResponse", "UIBlockRaycast", "GuangBoColumn" })
            {
                GameObject overlayObject = Child(uiRoot, overlay);
                Canvas canvas = overlayObject.AddComponent<Canvas>();
                canvas.sortingLayerName = SortingLayerType.Highest.ToString();
                canvas.worldCamera = ui2DCamera;
                overlayObject.SetActive(false);
            }
            Child(Child(uiRoot, "GuangBoColumn"), "Text").AddComponent<UnityEngine.UI.Text>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject("AllSDKCallBack").AddComponent<AllSDKCallBack>();
            new GameObject("AllIOSSDKCallBack").AddComponent<AllIOSSDKCallBack>();
            return new GameObject("GameRoot").AddComponent<GameRoot>().gameObject;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            Transform found = parent.transform.Find(name);
            if (null != found)
            {
                return found.gameObject;
            }
            GameObject child = new GameObject(name, typeof(RectTransform)) { layer = parent.layer };
            child.transform.SetParent(parent.transform, false);
            return child;
        }
    }
}
