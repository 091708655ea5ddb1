/*
 * Walks a target's class hierarchy by reflection and fills each field marked with AutoUIInject
 * from nodes under a root transform. Resolve converts a found node to the field's type:
 * GameObject, an AutoInjectUI subclass via TouchAutoInjectUI (which calls back into this factory
 * for that component), a UIElementView constructed with the node and click callback then injected
 * recursively, an EventTriggerListener wired to the callback, or any other component. The callback
 * passed down is the top target's OnClick, so nested views forward their clicks to it. Missing
 * nodes or components are logged and leave the field null.
 */
using System;
using System.Reflection;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 按AutoUIInject填充字段：组件、GameObject、AutoInjectUI、UIElementView及其数组；
    /// 点击监听默认转给注入对象的OnClick
    /// </summary>
    public class AutoUIInjectFactory
    {
        public void GetUIInject(IAutoInjectUI target)
        {
            Inject(target, target.Transform, target.OnClick);
        }

        private void Inject(object target, Transform root, EventTriggerListener.PointerDelegate onClick)
        {
            // Walks up base types with DeclaredOnly, so private fields of base classes are reached
            // and each field is visited once.
            for (Type type = target.GetType(); null != type && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    AutoUIInject inject = field.GetCustomAttribute<AutoUIInject>();
                    if (null == inject)
                    {
                        continue;
                    }
                    if (field.FieldType.IsArray)
                    {
                        Type elementType = field.FieldType.GetElementType();
                        Array array = Array.CreateInstance(elementType, Math.Max(0, inject.Count));
                        for (int i = 0; i < array.Length; i++)
                        {
                            // Example: path "Item?" with start 1 and count 3 resolves Item1, Item2
                            // and Item3; a missing item is logged and left null in the array.
                            string itemPath = inject.Paths[0].Replace("?", (inject.Start + i).ToString());
                            array.SetValue(Resolve(root.Find(itemPath), elementType, onClick, itemPath, target), i);
                        }
                        field.SetValue(target, array);
                        continue;
                    }
                    Transform node = null;
                    // The "." path is what gets logged for a field injected with its own root.
                    string path = ".";
                    if (inject.IsSelf)
                    {
                        node = root;
                    }
                    else if (null == inject.Paths)
                    {
                        path = field.Name;
                        // Tries a direct path, then a depth-first search by name, and finally
                        // falls back to the root itself, so a field with no matching node receives
                        // the root.
                        node = root.Find(path) ?? FindDeep(root, path) ?? root;
                    }
                    else
                    {
                        // Keeps the first candidate that exists; if none does, node stays null and
                        // the last candidate's path is the one logged.
                        foreach (string candidate in inject.Paths)
                        {
                            path = candidate;
                            node = root.Find(candidate);
                            if (null != node)
                            {
                                break;
                            }
                        }
                    }
                    field.SetValue(target, Resolve(node, field.FieldType, onClick, path, target));
                }
            }
        }

        /// <summary>
        /// Pre-order depth-first search: each child is checked, then its whole subtree, before its
        /// next sibling.
        /// </summary>
        private static Transform FindDeep(Transform parent, string name)
        {
            foreach (Transform child in parent)
            {
                Transform found = child.name == name ? child : FindDeep(child, name);
                if (null != found)
                {
                    return found;
                }
            }
            return null;
        }

        private object Resolve(Transform node, Type type, EventTriggerListener.PointerDelegate onClick, string path, object target)
        {
            if (null == node)
            {
                LogManager.LogError("AutoUIInject: ", target.GetType().Name, " has no ", path);
                return null;
            }
            if (type == typeof(GameObject))
            {
                return node.gameObject;
            }
            if (typeof(AutoInjectUI).IsAssignableFrom(type))
            {
                return AutoInjectUI.TouchAutoInjectUI(node.gameObject, type);
            }
            if (typeof(UIElementView).IsAssignableFrom(type))
            {
                // Needs a constructor, public or not, taking the node and the click callback in
                // that order.
                UIElementView elementView = (UIElementView)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { node, onClick }, null);
                // The view's own fields are injected against its node with the caller's callback;
                // OnRegister runs afterwards so it can use them.
                Inject(elementView, node, onClick);
                elementView.OnRegister();
                return elementView;
            }
            if (type == typeof(EventTriggerListener))
            {
                EventTriggerListener listener = node.gameObject.TouchComponent<EventTriggerListener>();
                // Any delegate already set on the listener is replaced by the owner's callback.
                listener.OnClickDelegate = onClick;
                return listener;
            }
            // Any other type is looked up as a component on the node; a missing one is logged and
            // null is returned.
            Component component = node.GetComponent(type);
            if (null == component)
            {
                LogManager.LogError("AutoUIInject: ", target.GetType().Name, " ", path, " has no ", type.Name);
            }
            return component;
        }
    }
}
