/*
 * Extension and static helpers for GameObject and Transform that skip redundant work or tolerate
 * null: conditional activation and parenting, get-or-add components, instantiation overloads,
 * null-tolerant destroy and recursive layer setting.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class GameObjectHelper
    {
        /// <summary>
        /// 状态不同时才设置
        /// </summary>
        public static void SetActiveSilent(this GameObject go, bool active)
        {
            // Compares activeSelf, the object's own flag, so an object hidden only by an inactive
            // parent is left alone; Unity's null check treats destroyed objects as null too.
            if (null != go && go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }

        public static void SetParentSilent(this Transform transform, Transform parent, bool worldPositionStays = false)
        {
            // transform must not be null; by default local position, rotation and scale are kept
            // relative to the new parent.
            if (transform.parent != parent)
            {
                transform.SetParent(parent, worldPositionStays);
            }
        }

        /// <summary>
        /// 获取组件，没有则添加
        /// </summary>
        public static T TouchComponent<T>(this GameObject go) where T : Component
        {
            T component = go.GetComponent<T>();
            // Adds only when none exists, so repeated calls return the same component.
            return null != component ? component : go.AddComponent<T>();
        }

        public static T TouchAutoInjectUI<T>(this GameObject go) where T : AutoInjectUI
        {
            // Delegates to AutoInjectUI's own get-or-add.
            return AutoInjectUI.TouchAutoInjectUI<T>(go);
        }

        public static GameObject Instantiate(this GameObject original, Transform parent)
        {
            return Object.Instantiate(original, parent);
        }

        public static GameObject Instantiate(GameObject original, Transform parent, string name)
        {
            GameObject go = Object.Instantiate(original, parent);
            if (!string.IsNullOrEmpty(name))
            {
                // Without a name the clone keeps Unity's "(Clone)" suffix.
                go.name = name;
            }
            return go;
        }

        public static GameObject Instantiate(GameObject original, Transform parent, Vector3 position, Quaternion rotation)
        {
            // A null parent uses the overload without one, placing the clone at the scene root.
            return null == parent ? Object.Instantiate(original, position, rotation) : Object.Instantiate(original, position, rotation, parent);
        }

        public static void Destroy(this GameObject go)
        {
            if (null != go)
            {
                // Destruction is deferred until the end of the current frame.
                Object.Destroy(go);
            }
        }

        public static void DestroyImmediate(GameObject go)
        {
            if (null != go)
            {
                // Destroys at once, within this call.
                Object.DestroyImmediate(go);
            }
        }

        /// <summary>
        /// 设置自身及所有子节点的层
        /// </summary>
        public static void SetLayer(GameObject go, int layer)
        {
            // Covers go itself and inactive descendants.
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.layer = layer;
            }
        }
    }
}
