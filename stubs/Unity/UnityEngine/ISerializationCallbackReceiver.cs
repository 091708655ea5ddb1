// Stand-in for UnityEngine.ISerializationCallbackReceiver (Unity's engine is not available here):
// JsonUtility calls it before writing and after reading an object.
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
