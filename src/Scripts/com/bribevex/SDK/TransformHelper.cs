/*
 * Transform utilities: a snapshot of a node's pose, and a depth-first search collecting components
 * on nodes whose names start with given prefixes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class TransformHelper
    {
        /// <summary>
        /// 一个节点的位置、旋转、缩放
        /// </summary>
        public class TransformData
        {
            public Vector3 Position;
            public Quaternion Rotation;
            public Vector3 Scale;

            /// <summary>
            /// Position and rotation are world space, scale is local.
            /// </summary>
            public TransformData(Transform transform)
            {
                Position = transform.position;
                Rotation = transform.rotation;
                Scale = transform.localScale;
            }
        }

        /// <summary>
        /// 名字以任一前缀开头的节点上的组件
        /// </summary>
        public static List<T> GetComponentsByNames<T>(Transform root, string[] prefixes, bool includeRoot, bool includeInactive, bool skipMatchedChildren) where T : Component
        {
            List<T> result = new List<T>();
            // includeRoot decides only whether the root's own name is checked; its children are
            // always searched.
            Collect(root, prefixes, includeRoot, includeInactive, skipMatchedChildren, result);
            return result;
        }

        private static void Collect<T>(Transform node, string[] prefixes, bool check, bool includeInactive, bool skipMatchedChildren, List<T> result) where T : Component
        {
            // An inactive node cuts off its whole subtree, root included, unless includeInactive.
            if (!includeInactive && !node.gameObject.activeInHierarchy)
            {
                return;
            }
            if (check)
            {
                foreach (string prefix in prefixes)
                {
                    // A name match without a T component does not count, so other prefixes are
                    // tried and children are still searched.
                    T component = node.name.StartsWith(prefix) ? node.GetComponent<T>() : null;
                    if (null != component)
                    {
                        result.Add(component);
                        if (skipMatchedChildren)
                        {
                            // Descendants of a matched node are skipped: with prefix "btn_", a
                            // "btn_ok" button holding a "btn_icon" button yields only btn_ok;
                            // without the flag, both.
                            return;
                        }
                        // One match per node, even if several prefixes fit.
                        break;
                    }
                }
            }
            foreach (Transform child in node)
            {
                Collect(child, prefixes, true, includeInactive, skipMatchedChildren, result);
            }
        }
    }
}
