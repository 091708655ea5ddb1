// Stand-in for DG.Tweening (DOTween is not available here): tweens advance with the engine's frame
// time, set their targets' values through the eases and fire their callbacks.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    /// <summary>
    /// This stub's Ease has only these four curves. DOTween's enum holds many more, such as
    /// InOutSine and OutBounce.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        InBack,
        OutBack,
    }

    public static class DOTween
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();

        static DOTween()
        {
            PlayerLoop.Updating += Update;
        }

        /// <summary>
        /// This stub covers only float, double and Vector3 values, whereas DOTween.To also has
        /// overloads for int, Vector2, Color and more.
        /// </summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Tweener.Create(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
        {
            return Tweener.Create(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Tweener.Create(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            Add(sequence);
            return sequence;
        }

        internal static void Add(Tween tween)
        {
            s_Tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            s_Tweens.Remove(tween);
        }

        // once a frame: a tween whose target was destroyed is killed, a finished one too
        private static void Update(float deltaTime)
        {
            foreach (Tween tween in s_Tweens.ToArray())
            {
                if (tween.TargetLost)
                {
                    tween.Kill();
                }
                if (!tween.m_Active || !tween.m_Playing)
                {
                    continue;
                }
                try
                {
                    tween.Goto(tween.m_Position + deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    tween.Kill();
                }
                if (tween.m_Complete)
                {
                    tween.Kill();
                }
            }
        }

        // the curve of each ease, t from 0 to 1
        internal static float Evaluate(Ease ease, float t)
        {
            const float c1 = 1.70158f;
            const float c3 = c1 + 1f;
            switch (ease)
            {
                case Ease.OutQuad:
                    return t * (2f - t);
                case Ease.InBack:
                    return c3 * t * t * t - c1 * t * t;
                case Ease.OutBack:
                    return 1f + c3 * (t - 1f) * (t - 1f) * (t - 1f) + c1 * (t - 1f) * (t - 1f);
                default:
                    return t;
            }
        }
    }
}
