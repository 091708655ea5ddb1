// Stand-in for DOTween's Tween, Tweener and Sequence (DOTween is not available here): a tween is
// driven to a position on its timeline, loops included; a sequence drives its tweens in turn.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal bool m_Active = true;
        internal bool m_Playing = true;
        internal bool m_Started;
        internal bool m_Complete;
        internal float m_Position;
        internal int m_Loop;
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal Ease m_Ease;
        internal TweenCallback m_OnComplete;

        // the length of one loop
        internal abstract float Duration { get; }

        internal abstract bool TargetLost { get; }

        // sets the values at time t of one loop, t already eased
        internal abstract void Apply(float t);

        internal float FullDuration
        {
            get { return m_Loops < 0 ? float.PositiveInfinity : Duration * m_Loops; }
        }

        internal void Goto(float position)
        {
            float duration = Duration;
            float full = FullDuration;
            position = Math.Max(0f, Math.Min(position, full));
            int last = m_Loops < 0 ? int.MaxValue : m_Loops - 1;
            int loop = duration > 0f ? (int)Math.Min(position / duration, last) : Math.Max(0, last);
            if (loop > m_Loop)
            {
                Apply(Shape(m_Loop, duration));
            }
            m_Loop = loop;
            m_Position = position;
            m_Started = true;
            Apply(Shape(loop, position - loop * duration));
            bool wasComplete = m_Complete;
            m_Complete = position >= full;
            if (m_Complete && !wasComplete && null != m_OnComplete)
            {
                m_OnComplete();
            }
        }

        // a Yoyo loop of odd index runs backwards
        private float Shape(int loop, float t)
        {
            float duration = Duration;
            if (m_LoopType == LoopType.Yoyo && loop % 2 == 1)
            {
                t = duration - t;
            }
            return duration > 0f ? DOTween.Evaluate(m_Ease, t / duration) * duration : t;
        }
    }

    // Tween controls are extension methods, as in DOTween: on a null tween they do nothing
    public static class TweenExtensions
    {
        public static bool IsActive(this Tween t)
        {
            return null != t && t.m_Active;
        }

        public static void Pause(this Tween t)
        {
            if (null != t)
            {
                t.m_Playing = false;
            }
        }

        public static void Play(this Tween t)
        {
            if (null != t)
            {
                t.m_Playing = true;
            }
        }

        public static void Restart(this Tween t)
        {
            if (null != t && t.m_Active)
            {
                t.m_Playing = true;
                t.Goto(0f);
            }
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (null == t || !t.m_Active)
            {
                return;
            }
            if (complete && t.m_Loops >= 0)
            {
                t.Goto(t.FullDuration);
            }
            t.m_Active = false;
            DOTween.Remove(t);
        }
    }

    public class Tweener : Tween
    {
        private readonly Object m_Target;
        private readonly float m_Duration;
        private Action m_Capture;
        private Action<float> m_Set;
        private bool m_Captured;

        private Tweener(Object target, float duration)
        {
            m_Target = target;
            m_Duration = duration;
            m_Ease = Ease.OutQuad;
        }

        // the start value is read when the tween starts, as DOTween does
        internal static Tweener Create<T>(Object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            Tweener tweener = new Tweener(target, duration);
            T start = default(T);
            tweener.m_Capture = () => start = getter();
            tweener.m_Set = t => setter(lerp(start, endValue, t));
            DOTween.Add(tweener);
            return tweener;
        }

        internal override float Duration
        {
            get { return m_Duration; }
        }

        internal override bool TargetLost
        {
            get { return null != (object)m_Target && m_Target == null; }
        }

        internal override void Apply(float t)
        {
            if (!m_Captured)
            {
                m_Captured = true;
                m_Capture();
            }
            m_Set(m_Duration > 0f ? t / m_Duration : 1f);
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> m_Tweens = new List<Tween>();
        private readonly List<float> m_Starts = new List<float>();
        private float m_Duration;
        private float m_Last;

        internal Sequence()
        {
            m_Ease = Ease.Linear;
        }

        internal override float Duration
        {
            get { return m_Duration; }
        }

        internal override bool TargetLost
        {
            get { return m_Tweens.Exists(t => t.TargetLost); }
        }

        /// <summary>
        /// This stub's Sequence has only Append and AppendInterval. DOTween's Sequence also offers
        /// Join, Insert, Prepend and callback steps.
        /// </summary>
        public Sequence Append(Tween tween)
        {
            DOTween.Remove(tween);
            m_Tweens.Add(tween);
            m_Starts.Add(m_Duration);
            m_Duration += tween.FullDuration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            m_Duration += interval;
            return this;
        }

        // forwards the tweens reached go in order; backwards all that ran go in reverse order, those
        // after t being rewound, so the one at t is set last
        internal override void Apply(float t)
        {
            bool forward = t >= m_Last;
            m_Last = t;
            for (int k = 0; k < m_Tweens.Count; k++)
            {
                int i = forward ? k : m_Tweens.Count - 1 - k;
                if (t >= m_Starts[i] || !forward && m_Tweens[i].m_Started)
                {
                    m_Tweens[i].Goto(t - m_Starts[i]);
                }
            }
        }
    }
}
