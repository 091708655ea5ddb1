// Stand-in for UnityEngine.Mathf (Unity's engine is not available here).
namespace UnityEngine
{
    public static class Mathf
    {
        public static readonly float Epsilon = float.Epsilon;
    }
}
