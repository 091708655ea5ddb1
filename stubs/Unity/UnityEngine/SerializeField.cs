// Stand-in for UnityEngine.SerializeField (Unity's engine is not available here).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute
    {
    }
}
