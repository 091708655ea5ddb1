/*
 * Starts the UI context by storing nodes under the UI canvas root in UIModel. It looks up one
 * canvas per SortingLayerType member by name, the two UI cameras, and the mask, wait,
 * raycast-block and GuangBo column objects.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI上下文启动：从UIRoot取出各排序层的模板画布、界面相机和遮罩、等待、屏蔽点击节点
    /// </summary>
    public class UIStartCommand : UIBaseCommand
    {
        public override void Execute()
        {
            Transform root = Model.UICanvasGo.transform;
            Model.RootTransform = root;
            foreach (SortingLayerType layer in System.Enum.GetValues(typeof(SortingLayerType)))
            {
                Canvas canvas = Find<Canvas>(root, layer.ToString());
                if (null != canvas)
                {
                    // Keyed by the canvas's own sortingLayerName, not by the enum name used to
                    // find the node.
                    Model.Canvases[canvas.sortingLayerName] = canvas;
                }
            }
            Model.UI2DCamera = Find<Camera>(root, "UI2DCamera");
            Model.UI3DCamera = Find<Camera>(root, "UI3DCamera");
            // A missing node is logged by Find and leaves the field null.
            Model.UIMask = Find<Transform>(root, "UIMask")?.gameObject;
            Model.WaitServerResponse = Find<Transform>(root, "WaitServerResponse")?.gameObject;
            Model.UIBlockRaycast = Find<Transform>(root, "UIBlockRaycast")?.gameObject;
            Model.GuangBoColumn = Find<Transform>(root, "GuangBoColumn")?.gameObject;
            LogManager.Log("UIStart canvases:", Model.Canvases.Count);
        }

        private static T Find<T>(Transform root, string path) where T : Component
        {
            // Transform.Find takes a child name or a slash-separated path relative to root.
            Transform node = root.Find(path);
            if (null == node)
            {
                LogManager.LogError("UIRoot has no ", path);
                return null;
            }
            // A node without the component gives null without a log.
            return node.GetComponent<T>();
        }
    }
}
