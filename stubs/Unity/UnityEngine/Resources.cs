// Stand-in for UnityEngine.Resources (Unity's engine is not available here). Load(path) reads
// Resources/<path>.<ext> beside the binaries: .bytes/.txt/.json is a TextAsset; .prefab is a UI
// layout in plain text, one line per GameObject below the root:
//     [-]path/below/root: ComponentType, ComponentType      ("-": starts inactive, "." is the root)
//     @path/below/root: clipName length time:Method ...    (a clip of its Animation or Animator)
// A prefab's serialized references are its objects' names: a game component's serialized field of
// an object type is set to the object below it named like the field (an array: that object's
// children in order), as the prefab would hold them. Its objects stretch over their parent.
// Art with no file is a blank placeholder named after its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> s_ComponentTypes = new Dictionary<string, Type>();

        internal static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset) && asset)
            {
                return asset;
            }
            asset = LoadFile(path, type);
            // Unity's Resources.Load returns null for a path it cannot find; this stub instead
            // returns a new blank object for these art types and caches it under the type and
            // path.
            if (null == asset && (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Material)
                || type == typeof(Font) || type == typeof(AudioClip) || type == typeof(RenderTexture)))
            {
                asset = (Object)Activator.CreateInstance(type);
                asset.name = Path.GetFileName(path);
            }
            if (null != asset)
            {
                s_Loaded[key] = asset;
            }
            return asset;
        }

        private static Object LoadFile(string path, Type type)
        {
            string directory = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
            string fileName = Path.GetFileName(path);
            if (!Directory.Exists(directory))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(directory, fileName + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(file) != fileName)
                {
                    continue;
                }
                string extension = Path.GetExtension(file).ToLowerInvariant();
                // Only .bytes, .txt and .json become a TextAsset here; Unity also loads other text
                // extensions, such as .xml and .csv, as TextAsset.
                if ((extension == ".bytes" || extension == ".txt" || extension == ".json") && type.IsAssignableFrom(typeof(TextAsset)))
                {
                    return new TextAsset(File.ReadAllBytes(file)) { name = fileName };
                }
                if (extension == ".prefab" && type.IsAssignableFrom(typeof(GameObject)))
                {
                    return LoadLayout(fileName, File.ReadAllLines(file, Encoding.UTF8));
                }
            }
            return null;
        }

        private static GameObject LoadLayout(string name, string[] lines)
        {
            GameObject root = Stretch(new GameObject(name, true, true));
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                bool inactive = line.StartsWith("-");
                int colon = line.IndexOf(':');
                string path = (colon < 0 ? line : line.Substring(0, colon)).TrimStart('-', '@').Trim();
                GameObject go = path == "." ? root : Touch(root, path);
                if (line.StartsWith("@"))
                {
                    AddClip(go, line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    continue;
                }
                if (inactive)
                {
                    go.m_ActiveSelf = false;
                }
                if (colon < 0)
                {
                    continue;
                }
                foreach (string typeName in line.Substring(colon + 1).Split(','))
                {
                    if (typeName.Trim().Length > 0)
                    {
                        PlayerLoop.Attach(go, ComponentType(typeName.Trim()));
                    }
                }
            }
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
            {
                foreach (Component component in t.gameObject.m_Components)
                {
                    if (component.GetType().Assembly != typeof(Resources).Assembly)
                    {
                        BindByName(component);
                    }
                }
            }
            return root;
        }

        private static void BindByName(Component component)
        {
            for (Type type = component.GetType(); null != type && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsNotSerialized || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true)) || null != field.GetValue(component))
                    {
                        continue;
                    }
                    Transform node = Named(component.transform, field.Name);
                    if (null == node)
                    {
                        continue;
                    }
                    Type elementType = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                    if (!field.FieldType.IsArray)
                    {
                        object value = Reference(node, elementType);
                        if (null != value)
                        {
                            field.SetValue(component, value);
                        }
                        continue;
                    }
                    Array array = Array.CreateInstance(elementType, node.childCount);
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(Reference(node.GetChild(i), elementType), i);
                    }
                    field.SetValue(component, array);
                }
            }
        }

        private static object Reference(Transform node, Type type)
        {
            if (type == typeof(GameObject))
            {
                return node.gameObject;
            }
            return typeof(Component).IsAssignableFrom(type) ? node.GetComponent(type) : null;
        }

        private static Transform Named(Transform parent, string name)
        {
            foreach (Transform child in parent.m_Children)
            {
                Transform found = child.name == name ? child : Named(child, name);
                if (null != found)
                {
                    return found;
                }
            }
            return null;
        }

        // the object at path below root, made with its parents if missing
        private static GameObject Touch(GameObject root, string path)
        {
            Transform current = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = current.Find(part);
                if (null == next)
                {
                    GameObject child = Stretch(new GameObject(part, true, true));
                    child.transform.m_Parent = current;
                    current.m_Children.Add(child.transform);
                    next = child.transform;
                }
                current = next;
            }
            return current.gameObject;
        }

        // "@path: name length time:Method ...", a clip of the object's Animation or Animator
        private static void AddClip(GameObject go, string[] words)
        {
            Clips.Clip clip = new Clips.Clip { Name = words[0], Length = float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) };
            for (int i = 2; i < words.Length; i++)
            {
                string[] e = words[i].Split(':');
                clip.Events.Add(new KeyValuePair<float, string>(float.Parse(e[0], System.Globalization.CultureInfo.InvariantCulture), e[1]));
            }
            Animation animation = go.GetComponent<Animation>();
            (null != animation ? animation.m_Clips : go.GetComponent<Animator>().m_Clips).m_List.Add(clip);
        }

        private static GameObject Stretch(GameObject go)
        {
            RectTransform rect = (RectTransform)go.transform;
            rect.m_AnchorMin = Vector2.zero;
            rect.m_AnchorMax = Vector2.one;
            rect.m_SizeDelta = Vector2.zero;
            return go;
        }

        private static Type ComponentType(string simpleName)
        {
            Type type;
            if (s_ComponentTypes.TryGetValue(simpleName, out type))
            {
                return type;
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (null != t && t.Name == simpleName && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                    {
                        s_ComponentTypes[simpleName] = t;
                        return t;
                    }
                }
            }
            throw new ArgumentException("no component type named " + simpleName);
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(m_Bytes); }
        }
    }

    // art: blank placeholders, named after their path
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class RenderTexture : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    /// <summary>
    /// Unity's AudioClip.length is a read-only property, while this stub's is a public field that
    /// can be set.
    /// </summary>
    public class AudioClip : Object
    {
        // a blank clip lasts a second
        public float length = 1f;
    }
}
