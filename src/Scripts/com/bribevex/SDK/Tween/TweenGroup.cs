/*
 * Drives every Tween under this object together and reports the longest duration.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 一组动效（节点下所有Tween）一起播放
    /// </summary>
    public class TweenGroup : MonoBehaviour
    {
        public UIActorGroupType UiActorGroupType = UIActorGroupType.Default;

        public float TimeInSeconds
        {
            get
            {
                float time = 0f;
                // Includes inactive Tweens; durations 0.2 and 0.35 give 0.35, and no Tweens gives
                // 0.
                foreach (Tween tween in GetComponentsInChildren<Tween>(true))
                {
                    time = Mathf.Max(time, tween.TotalTime);
                }
                return time;
            }
        }

        public void Play(bool isReverse)
        {
            // Only active Tweens play, though the time and StopPlay also count inactive ones.
            foreach (Tween tween in GetComponentsInChildren<Tween>())
            {
                if (isReverse)
                {
                    tween.PerformReverseActing();
                }
                else
                {
                    tween.PerformActing();
                }
            }
        }

        public void StopPlay()
        {
            foreach (Tween tween in GetComponentsInChildren<Tween>(true))
            {
                // Stopped tweens keep their current scale and do not call OnStop.
                tween.StopActing();
            }
        }
    }
}
