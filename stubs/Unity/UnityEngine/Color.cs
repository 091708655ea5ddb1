// Stand-in for UnityEngine.Color (Unity's engine is not available here).
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }
}
