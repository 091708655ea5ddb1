/*
 * Scales its own transform with DOTween from From to To, or back, over Duration, and calls OnStop
 * when a run completes.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面节点的缩放动效：正放从From到To，倒放从To到From
    /// </summary>
    public class Tween : MonoBehaviour
    {
        public Vector3 From = new Vector3(0.8f, 0.8f, 1f);
        public Vector3 To = Vector3.one;
        public float Duration = 0.2f;

        /// <summary>
        /// Set from code only; Unity does not serialize it.
        /// </summary>
        [NonSerialized]
        public Action OnStop;

        private Tweener _tweener;

        public float TotalTime
        {
            get { return Duration; }
        }

        public void PerformActing()
        {
            Perform(From, To);
        }

        public void PerformReverseActing()
        {
            Perform(To, From);
        }

        public void StopActing()
        {
            if (null != _tweener && _tweener.IsActive())
            {
                // A killed tween does not fire OnComplete, so OnStop is not called for interrupted
                // runs.
                _tweener.Kill();
            }
        }

        private void Perform(Vector3 from, Vector3 to)
        {
            StopActing();
            // Snaps to the start value so each run begins from the same scale.
            transform.localScale = from;
            _tweener = transform.DOScale(to, Duration).OnComplete(() => OnStop?.Invoke());
        }
    }
}
