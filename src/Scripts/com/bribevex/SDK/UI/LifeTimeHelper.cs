/*
 * Counts frame time on its GameObject and, once the count reaches LifeTimeInSeconds, runs
 * EndAction a single time until ResetLife rearms the count, duration and action.
 * UIDynamicEffectController calls ResetLife on each play and passes its own Destroy.
 */
using System;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 动效的生命周期：到时执行结束处理
    /// </summary>
    public class LifeTimeHelper : MonoBehaviour
    {
        public float LifeTimeInSeconds = float.MaxValue;
        public Action EndAction;

        private float _time;
        private bool _isEnded;

        public void ResetLife(float lifeTimeInSeconds, Action endAction)
        {
            LifeTimeInSeconds = lifeTimeInSeconds;
            EndAction = endAction;
            _time = 0f;
            _isEnded = false;
        }

        private void Update()
        {
            _time += Time.deltaTime;
            if (_time >= LifeTimeInSeconds)
            {
                InvoeEndAction();
            }
        }

        /// <summary>
        /// _isEnded turns later calls into no-ops. Update keeps calling this every frame after the
        /// limit until ResetLife clears the flag.
        /// </summary>
        public void InvoeEndAction()
        {
            if (_isEnded)
            {
                return;
            }
            _isEnded = true;
            EndAction?.Invoke();
        }
    }
}
