// Stand-in for UnityEngine.GameObject (Unity's engine is not available here): components, the
// hierarchy's active state, tags and layers, Find and FindWithTag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        // a prefab loaded by Resources: not in the scene, receives no messages
        internal bool m_IsAsset;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
        }

        internal GameObject(string name, bool rectTransform, bool isAsset = false)
        {
            this.name = name;
            m_IsAsset = isAsset;
            Transform transform = rectTransform ? new RectTransform() : new Transform();
            transform.m_GameObject = this;
            m_Components.Add(transform);
            if (!isAsset)
            {
                PlayerLoop.Roots.Add(this);
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || m_IsAsset || !m_ActiveSelf)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return null == (object)parent || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool before = activeInHierarchy;
            m_ActiveSelf = value;
            if (before != activeInHierarchy)
            {
                PlayerLoop.ActiveChanged(this, !before);
            }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = PlayerLoop.Attach(this, componentType);
            PlayerLoop.Awaken(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component component in m_Components)
            {
                if (component is T found)
                {
                    result.Add(found);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !(go.m_IsAsset ? go.m_ActiveSelf : go.activeInHierarchy))
            {
                return;
            }
            result.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.m_Children)
            {
                Collect(child.gameObject, includeInactive, result);
            }
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched here too; Unity's GetComponentInParent skips inactive
            // GameObjects unless told to include them.
            for (Transform t = transform; null != (object)t; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (null != found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // an active object, by name or by path from a root
        public static GameObject Find(string name)
        {
            foreach (GameObject root in PlayerLoop.Roots)
            {
                if (!root.activeInHierarchy)
                {
                    continue;
                }
                if (root.name == name)
                {
                    return root;
                }
                if (name.StartsWith(root.name + "/"))
                {
                    Transform found = root.transform.Find(name.Substring(root.name.Length + 1));
                    if (null != found && found.gameObject.activeInHierarchy)
                    {
                        return found.gameObject;
                    }
                }
                Transform deep = FindDeep(root.transform, name);
                if (null != deep)
                {
                    return deep.gameObject;
                }
            }
            return null;
        }

        private static Transform FindDeep(Transform parent, string name)
        {
            foreach (Transform child in parent.m_Children)
            {
                if (!child.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (child.name == name)
                {
                    return child;
                }
                Transform found = FindDeep(child, name);
                if (null != found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject root in PlayerLoop.Roots)
            {
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                {
                    if (t.gameObject.CompareTag(tag))
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }
    }
}
