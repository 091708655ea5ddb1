// Stand-in for the Unity engine's player loop (Unity's engine is not available here): it calls the
// MonoBehaviour messages by reflection as Unity does, runs coroutines, clones and destroys objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        // plug-ins that advance with frame time (tweens, animations)
        internal static event Action<float> Updating;

        private static readonly List<KeyValuePair<float, Object>> s_DestroyQueue = new List<KeyValuePair<float, Object>>();
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        private static float s_FixedTime;

        // --- messages ---

        private static MethodInfo FindMessage(Type type, string message)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, message);
            MethodInfo method;
            if (s_Messages.TryGetValue(key, out method))
            {
                return method;
            }
            for (Type t = type; null != t && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == message && m.GetParameters().Length <= 1)
                    {
                        method = m;
                        break;
                    }
                }
                if (null != method)
                {
                    break;
                }
            }
            s_Messages[key] = method;
            return method;
        }

        internal static void Send(MonoBehaviour behaviour, string message, object arg = null)
        {
            MethodInfo method = FindMessage(behaviour.GetType(), message);
            if (null == method)
            {
                return;
            }
            try
            {
                // Any message whose method returns an IEnumerator starts a coroutine here; Unity
                // runs Start and some event messages as coroutines, but not Awake, Update or the
                // other per-frame messages.
                object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && behaviour.m_GameObject.activeInHierarchy)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // --- components and active state ---

        internal static Component Attach(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.transform is RectTransform))
                {
                    ToRectTransform(go);
                }
                return go.transform;
            }
            if (RequiresRectTransform(type) && !(go.transform is RectTransform))
            {
                ToRectTransform(go);
            }
            // [RequireComponent] is not read here, so no required components are added; Unity's
            // AddComponent adds them first.
            Component component = (Component)Activator.CreateInstance(type, true);
            component.m_GameObject = go;
            go.m_Components.Add(component);
            if (component is MonoBehaviour behaviour && !go.m_IsAsset)
            {
                Behaviours.Add(behaviour);
            }
            return component;
        }

        private static bool RequiresRectTransform(Type type)
        {
            return typeof(UnityEngine.EventSystems.UIBehaviour).IsAssignableFrom(type) || typeof(Canvas).IsAssignableFrom(type);
        }

        private static void ToRectTransform(GameObject go)
        {
            Transform old = go.transform;
            RectTransform rect = new RectTransform();
            rect.m_GameObject = go;
            rect.m_Parent = old.m_Parent;
            rect.m_LocalPosition = old.m_LocalPosition;
            rect.m_LocalEuler = old.m_LocalEuler;
            rect.m_LocalScale = old.m_LocalScale;
            rect.m_Children.AddRange(old.m_Children);
            foreach (Transform child in old.m_Children)
            {
                child.m_Parent = rect;
            }
            if (null != (object)old.m_Parent)
            {
                old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rect;
            }
            go.m_Components[0] = rect;
        }

        // Awake, then OnEnable, for a component added to an active object
        internal static void Awaken(Component component)
        {
            if (component is MonoBehaviour behaviour && behaviour.m_GameObject.activeInHierarchy)
            {
                Enable(behaviour);
            }
        }

        private static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.m_Awoken)
            {
                behaviour.m_Awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.m_Enabled && !behaviour.m_Destroyed && behaviour.m_GameObject.activeInHierarchy)
            {
                Send(behaviour, "OnEnable");
            }
        }

        private static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour.m_Awoken && behaviour.m_Enabled)
            {
                Send(behaviour, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour behaviour, bool enabled)
        {
            if (behaviour is MonoBehaviour mono)
            {
                if (enabled)
                {
                    Enable(mono);
                }
                else
                {
                    Send(mono, "OnDisable");
                }
            }
        }

        // the objects below go whose active state followed go's
        private static void Changed(GameObject go, List<GameObject> result)
        {
            result.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                if (child.gameObject.m_ActiveSelf)
                {
                    Changed(child.gameObject, result);
                }
            }
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            List<GameObject> changed = new List<GameObject>();
            Changed(go, changed);
            foreach (GameObject g in changed)
            {
                foreach (Component component in g.m_Components.ToArray())
                {
                    if (!(component is MonoBehaviour behaviour))
                    {
                        continue;
                    }
                    if (active)
                    {
                        Enable(behaviour);
                    }
                    else
                    {
                        Disable(behaviour);
                        StopCoroutines(behaviour);
                    }
                }
            }
        }

        private static void StopCoroutines(MonoBehaviour behaviour)
        {
            foreach (Coroutine coroutine in Coroutines)
            {
                if (coroutine.m_Owner == behaviour)
                {
                    coroutine.Stop();
                }
            }
        }

        // --- destroy ---

        internal static void DestroyLater(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                foreach (Transform child in go.transform.m_Children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component component in go.m_Components.ToArray())
                {
                    DestroyComponent(component, wasActive);
                }
                if (null != (object)go.transform.m_Parent)
                {
                    go.transform.m_Parent.m_Children.Remove(go.transform);
                }
                Roots.Remove(go);
                go.m_Destroyed = true;
            }
            else if (obj is Component component)
            {
                // A Transform is destroyed and removed from its object here; Unity refuses to
                // destroy a Transform and logs an error instead.
                DestroyComponent(component, component.m_GameObject.activeInHierarchy);
                component.m_GameObject.m_Components.Remove(component);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyComponent(Component component, bool wasActive)
        {
            if (component is MonoBehaviour behaviour)
            {
                if (wasActive)
                {
                    Disable(behaviour);
                }
                StopCoroutines(behaviour);
                if (behaviour.m_Awoken)
                {
                    Send(behaviour, "OnDestroy");
                }
                Behaviours.Remove(behaviour);
            }
            component.m_Destroyed = true;
        }

        // --- instantiate ---

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Action<Transform> place)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Anything that is neither a GameObject nor a component is returned itself rather than
            // copied; Unity's Instantiate also copies other objects, such as a ScriptableObject.
            if (null == source)
            {
                return original;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            // No OnBeforeSerialize or OnAfterDeserialize is called on the source or the copy here,
            // though Unity's Instantiate runs those callbacks on objects that implement
            // ISerializationCallbackReceiver.
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, pair.Value, map);
                }
            }
            Vector3 world = source.transform.position;
            copy.transform.SetParent(parent, false);
            if (worldPositionStays)
            {
                copy.transform.position = world;
            }
            if (null != place)
            {
                place(copy.transform);
            }
            if (copy.activeInHierarchy)
            {
                ActiveChanged(copy, true);
            }
            return original is GameObject ? copy : map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform);
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.m_Components)
            {
                if (!(component is Transform))
                {
                    Component c = (Component)Activator.CreateInstance(component.GetType(), true);
                    c.m_GameObject = copy;
                    copy.m_Components.Add(c);
                    if (c is MonoBehaviour behaviour)
                    {
                        Behaviours.Add(behaviour);
                    }
                    map[component] = c;
                }
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                Roots.Remove(childCopy);
                childCopy.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(childCopy.transform);
            }
            return copy;
        }

        // the serialized fields, as Unity copies them: public or [SerializeField], references into the clone remapped
        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); null != t && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsNotSerialized || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true)))
                    {
                        continue;
                    }
                    field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (null != value && value.GetType().IsClass && value.GetType().IsSerializable && !(value is string) && !(value is Delegate))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, copy, map);
                return copy;
            }
            // Delegates and structs come back as they are, unlike in Unity: Unity does not
            // serialize delegates, so a clone's delegate field keeps its default, and Unity remaps
            // references inside serializable structs, which stay pointing at the originals here.
            return value;
        }

        // --- the frame ---

        internal static void Frame(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            s_FixedTime += Time.deltaTime;
            // FixedUpdate runs before the Start pass, so a behaviour started in this frame gets
            // its first FixedUpdate in the next frame; Unity calls Start before the first
            // FixedUpdate of the same frame.
            while (s_FixedTime >= Time.fixedDeltaTime)
            {
                s_FixedTime -= Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            foreach (MonoBehaviour behaviour in Behaviours.ToArray())
            {
                if (!behaviour.m_Started && Live(behaviour))
                {
                    behaviour.m_Started = true;
                    // as an object starts on a phone: not paused, then focused
                    Send(behaviour, "OnApplicationPause", false);
                    Send(behaviour, "OnApplicationFocus", true);
                    Send(behaviour, "Start");
                }
            }
            Each("Update");
            RunCoroutines(false);
            if (null != Updating)
            {
                Updating(Time.deltaTime);
            }
            Each("LateUpdate");
            GUI.s_Labels.Clear();
            // OnGUI runs once per frame here; Unity calls it at least twice per frame, for layout
            // and repaint, and again for each input event.
            Each("OnGUI");
            RunCoroutines(true);
            Input.EndFrame();
            foreach (KeyValuePair<float, Object> pair in s_DestroyQueue.ToArray())
            {
                if (pair.Key <= Time.time)
                {
                    s_DestroyQueue.Remove(pair);
                    DestroyNow(pair.Value);
                }
            }
        }

        private static bool Live(MonoBehaviour behaviour)
        {
            return !behaviour.m_Destroyed && behaviour.m_Enabled && behaviour.m_GameObject.activeInHierarchy;
        }

        private static void Each(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours.ToArray())
            {
                if (behaviour.m_Started && Live(behaviour))
                {
                    Send(behaviour, message);
                }
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in Coroutines.ToArray())
            {
                if (coroutine.Ready(endOfFrame))
                {
                    coroutine.Step();
                }
            }
            Coroutines.RemoveAll(c => c.m_Done);
        }

        // OnApplicationFocus, OnApplicationPause, OnApplicationQuit to every live behaviour
        internal static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour behaviour in Behaviours.ToArray())
            {
                if (Live(behaviour))
                {
                    Send(behaviour, message, arg);
                }
            }
        }
    }
}
