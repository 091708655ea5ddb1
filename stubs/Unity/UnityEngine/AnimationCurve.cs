// Stand-in for UnityEngine.AnimationCurve (Unity's engine is not available here): a curve set in
// the editor; the game only holds one.
namespace UnityEngine
{
    public class AnimationCurve
    {
    }
}
