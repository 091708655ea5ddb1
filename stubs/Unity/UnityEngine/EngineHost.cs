// Stand-in for what the Unity player does around the game (Unity's engine is not available here):
// the host's one entry. It sets the folders, steps frames of a fixed delta time, sends a click or a
// press-drag-release to an object given by its path, and prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static void Init(string persistentDataPath)
        {
            Application.persistentDataPath = Path.GetFullPath(persistentDataPath);
            Directory.CreateDirectory(Application.persistentDataPath);
        }

        // what loading the scene of that name builds
        public static void RegisterScene(string sceneName, Action build)
        {
            SceneManagement.SceneManager.s_Scenes[sceneName] = build;
        }

        public static bool QuitRequested
        {
            get { return Application.s_Quitting; }
        }

        public static void Step(int frames, float deltaTime)
        {
            for (int i = 0; i < frames; i++)
            {
                PlayerLoop.Frame(deltaTime);
            }
        }

        // the app sent to the background (pause) or brought back, as a phone sends it: pause, then focus
        public static void Pause(bool pause)
        {
            PlayerLoop.Broadcast("OnApplicationPause", pause);
            PlayerLoop.Broadcast("OnApplicationFocus", !pause);
        }

        // a key pressed, down for the next frame
        public static void Key(KeyCode key)
        {
            Input.s_KeyDown = key;
        }

        // a tap with two fingers, for the next frame
        public static void TwoFingerTap()
        {
            Input.s_TouchCount = 2;
            Input.s_MouseUp = true;
        }

        // what native code does with UnitySendMessage: the method of that name on the object's behaviours
        public static bool SendMessage(string objectName, string method, string text)
        {
            GameObject go = GameObject.Find(objectName);
            if (null == go)
            {
                Debug.LogWarning("no active object " + objectName);
                return false;
            }
            foreach (Component component in go.m_Components.ToArray())
            {
                System.Reflection.MethodInfo info = component.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static
                    | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
                info?.Invoke(info.IsStatic ? null : component, new object[] { text });
            }
            return true;
        }

        // the text typed into the object's input field
        public static bool Type(string path, string text)
        {
            InputField field = Target(path)?.GetComponent<InputField>();
            if (null == field)
            {
                Debug.LogWarning("no input field at " + path);
                return false;
            }
            field.text = text;
            return true;
        }

        public static void Quit()
        {
            PlayerLoop.Broadcast("OnApplicationQuit", null);
        }

        // an object by its path from a root, "UIRoot/Canvas/Panel/Button"; "Name#N" is the N-th (from 1)
        // of the siblings with that name; of objects with the same path, the active one
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            GameObject first = null;
            foreach (GameObject root in PlayerLoop.Roots.ToArray())
            {
                GameObject found = root.name == names[0] ? Find(root.transform, names, 0) : null;
                if (null != found && found.activeInHierarchy)
                {
                    return found;
                }
                first = first ?? found;
            }
            return first;
        }

        private static GameObject Find(Transform t, string[] names, int index)
        {
            if (index == names.Length - 1)
            {
                return t.gameObject;
            }
            string name = names[index + 1];
            int hash = name.LastIndexOf('#'), twin = 0, count = 0;
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out twin))
            {
                name = name.Substring(0, hash);
            }
            GameObject first = null;
            foreach (Transform child in t.m_Children.ToArray())
            {
                if (child.name != name || (twin > 0 && ++count != twin))
                {
                    continue;
                }
                GameObject found = Find(child, names, index + 1);
                if (null != found && found.activeInHierarchy)
                {
                    return found;
                }
                first = first ?? found;
            }
            return first;
        }

        private static Vector2 ScreenPoint(GameObject go)
        {
            Canvas canvas = go.GetComponentInParent<Canvas>();
            Camera camera = null == canvas ? Camera.main : canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            return null == camera ? go.transform.position : camera.WorldToScreenPoint(go.transform.position);
        }

        private static Camera EventCamera(GameObject go)
        {
            Canvas canvas = go.GetComponentInParent<Canvas>();
            return null == canvas ? Camera.main : canvas.worldCamera;
        }

        // the object, or its nearest parent, that takes the event
        private static T Handler<T>(GameObject go) where T : class
        {
            for (Transform t = go.transform; null != (object)t; t = t.parent)
            {
                foreach (Component component in t.gameObject.m_Components)
                {
                    if (component is T handler && (!(component is Behaviour b) || b.enabled))
                    {
                        return handler;
                    }
                }
            }
            return null;
        }

        private static GameObject Target(string path)
        {
            GameObject go = Find(path);
            if (null == go || !go.activeInHierarchy)
            {
                Debug.LogWarning("no active object at " + path);
                return null;
            }
            return go;
        }

        public static bool Click(string path)
        {
            // The click goes straight to the object at the path with no raycast, unlike Unity's
            // EventSystem, so it reaches the object even when another graphic covers it or it is
            // not a raycast target. The down, up and click handlers are each looked up on their
            // own, from the object upward.
            GameObject go = Target(path);
            if (null == go)
            {
                return false;
            }
            PointerEventData data = new PointerEventData { position = ScreenPoint(go), pressEventCamera = EventCamera(go) };
            data.pressPosition = data.position;
            data.pointerPress = go;
            Handler<IPointerDownHandler>(go)?.OnPointerDown(data);
            Handler<IPointerUpHandler>(go)?.OnPointerUp(data);
            Handler<IPointerClickHandler>(go)?.OnPointerClick(data);
            return true;
        }

        // press on from, drag in a few steps to the screen point of to, release there
        public static bool Drag(string fromPath, string toPath)
        {
            GameObject from = Target(fromPath);
            GameObject to = Target(toPath);
            if (null == from || null == to)
            {
                return false;
            }
            Vector2 start = ScreenPoint(from), end = ScreenPoint(to);
            PointerEventData data = new PointerEventData { position = start, pressPosition = start, pressEventCamera = EventCamera(from), pointerPress = from };
            // Only pointer down, five drag steps and pointer up are sent, with no drag threshold.
            // Unity's EventSystem would also send begin-drag and end-drag, and drop to the object
            // under the release point.
            Handler<IPointerDownHandler>(from)?.OnPointerDown(data);
            IDragHandler drag = Handler<IDragHandler>(from);
            data.dragging = true;
            const int steps = 5;
            for (int i = 1; i <= steps; i++)
            {
                Vector2 next = start + (end - start) * ((float)i / steps);
                data.delta = next - data.position;
                data.position = next;
                drag?.OnDrag(data);
            }
            data.dragging = false;
            Handler<IPointerUpHandler>(from)?.OnPointerUp(data);
            return true;
        }

        // every active object under the canvases, with its text and sprite ("*" marks what takes a
        // click), then the audio sources playing, then the labels OnGUI drew in the last frame
        public static string PrintScreen()
        {
            StringBuilder screen = new StringBuilder();
            foreach (GameObject root in PlayerLoop.Roots.ToArray())
            {
                FindCanvases(root.transform, screen);
            }
            AudioSource.s_All.RemoveAll(source => !source);
            foreach (AudioSource source in AudioSource.s_All)
            {
                if (source.isPlaying && source.isActiveAndEnabled)
                {
                    screen.Append("audio ").Append(null == source.clip ? string.Empty : source.clip.name).AppendLine(source.loop ? " loop" : string.Empty);
                }
            }
            foreach (string label in GUI.s_Labels)
            {
                screen.Append("gui ").AppendLine(label);
            }
            return screen.ToString();
        }

        private static void FindCanvases(Transform t, StringBuilder screen)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            if (null != t.gameObject.GetComponent<Canvas>())
            {
                Print(t, 0, screen);
                return;
            }
            foreach (Transform child in t.m_Children.ToArray())
            {
                FindCanvases(child, screen);
            }
        }

        private static void Print(Transform t, int depth, StringBuilder screen)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            screen.Append(' ', depth * 2).Append(t.name);
            foreach (Component component in t.gameObject.m_Components)
            {
                if (component is Graphic graphic && graphic.enabled && null != graphic.ScreenLabel)
                {
                    screen.Append(' ').Append(graphic.ScreenLabel);
                }
                if (component is InputField field)
                {
                    screen.Append(" [").Append(field.text).Append(']');
                }
                if (component is Slider slider)
                {
                    screen.Append(" [").Append(slider.value.ToString("0.##")).Append(']');
                }
            }
            if (null != t.gameObject.GetComponent<IPointerClickHandler>() || null != t.gameObject.GetComponent<IPointerDownHandler>())
            {
                screen.Append(" *");
            }
            screen.AppendLine();
            foreach (Transform child in t.m_Children.ToArray())
            {
                Print(child, depth + 1, screen);
            }
        }
    }
}
