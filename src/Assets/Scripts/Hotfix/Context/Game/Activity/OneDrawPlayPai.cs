/*
 * Scene component whose three methods each dispatch one parameterless signal on the shared
 * ActivitySignalManager view group. This lets a plain MonoBehaviour call drive the draw panel's
 * steps through those signals.
 */
using UnityEngine;
using com.bribevex.Common;
namespace com.bribevex.Context.Game.Activity
{
    public class OneDrawPlayPai : MonoBehaviour
    {
        public void PlayWenHao()
        {
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.OneDrawPlayPaiSignal.Dispatch();
        }

        public void SetPai()
        {
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.OneDrawSetPaiSignal.Dispatch();
        }

        public void Open()
        {
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.OneDrawOpenPaiSignal.Dispatch();
        }
    }
}
