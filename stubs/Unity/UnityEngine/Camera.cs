// Stand-in for UnityEngine.Camera (Unity's engine is not available here). A camera maps world
// to screen without perspective: (world - camera position) * Screen.height / (2 * orthographicSize)
// about the screen's centre, so by default one world unit is one pixel.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Unity's default orthographicSize is 5; here it starts at half the screen height, read
        /// when the camera is made, which gives the one pixel per world unit of the note above.
        /// </summary>
        public float orthographicSize = Screen.height / 2f;
        public float fieldOfView = 60f;
        public float depth;
        public RenderTexture targetTexture;

        // the first enabled camera tagged MainCamera
        public static Camera main
        {
            get
            {
                foreach (GameObject root in PlayerLoop.Roots)
                {
                    foreach (Camera camera in root.GetComponentsInChildren<Camera>())
                    {
                        if (camera.enabled && camera.CompareTag("MainCamera"))
                        {
                            return camera;
                        }
                    }
                }
                return null;
            }
        }

        private float PixelsPerUnit
        {
            get { return Screen.height / (2f * orthographicSize); }
        }

        /// <summary>
        /// The camera's rotation and fieldOfView take no part in this mapping, unlike Unity, where
        /// rotation always counts and a perspective camera projects through fieldOfView.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x * PixelsPerUnit + Screen.width / 2f, offset.y * PixelsPerUnit + Screen.height / 2f, offset.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 screen = WorldToScreenPoint(position);
            return new Vector3(screen.x / Screen.width, screen.y / Screen.height, screen.z);
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace,
    }

    public sealed class Canvas : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public bool overrideSorting;
        public RenderMode renderMode = RenderMode.ScreenSpaceCamera;
        public Camera worldCamera;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public static class RectTransformUtility
    {
        // a screen point on the plane of rect, through cam (none: the screen is the world)
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = null == cam ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
            worldPoint.z = rect.position.z;
            // Always true in this stub; Unity returns false when the ray through the screen point
            // does not meet the rectangle's plane.
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world;
            ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }

    public class Material : Object
    {
        private readonly System.Collections.Generic.Dictionary<string, Color> m_Colors = new System.Collections.Generic.Dictionary<string, Color>();
        private readonly System.Collections.Generic.Dictionary<string, float> m_Floats = new System.Collections.Generic.Dictionary<string, float>();
        private readonly System.Collections.Generic.Dictionary<string, Vector4> m_Vectors = new System.Collections.Generic.Dictionary<string, Vector4>();

        public Color GetColor(string name)
        {
            Color color;
            return m_Colors.TryGetValue(name, out color) ? color : Color.white;
        }

        public void SetColor(string name, Color color)
        {
            m_Colors[name] = color;
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        public void SetVector(string name, Vector4 vector)
        {
            m_Vectors[name] = vector;
        }
    }
}
