// Stand-in for DOTween's shortcut and settings extensions (DOTween is not available here): the DO*
// tweens of a Transform and the chained settings.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static readonly Func<Vector3, Vector3, float, Vector3> s_Lerp = (a, b, t) => a + (b - a) * t;

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Create(target, () => target.position, v => target.position = v, endValue, duration, s_Lerp);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Create(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, s_Lerp);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Create(target, () => target.localScale, v => target.localScale = v, endValue, duration, s_Lerp);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        // the shortest way round to the end angles
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            // This stub takes no RotateMode, so rotation always goes the shortest way. DOTween's
            // DORotate has an optional mode whose default, Fast, turns the same way.
            return Tweener.Create(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration,
                (a, b, t) => a + new Vector3(DeltaAngle(a.x, b.x), DeltaAngle(a.y, b.y), DeltaAngle(a.z, b.z)) * t);
        }

        // along the lines from the start position through the points, at an even speed
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration)
        {
            // This stub takes no PathType, so the points are always joined by straight lines.
            // DOTween's DOPath can also build CatmullRom or CubicBezier curves.
            Vector3[] points = null;
            return Tweener.Create(target, () =>
            {
                points = new Vector3[path.Length + 1];
                points[0] = target.position;
                path.CopyTo(points, 1);
                return 0f;
            }, f => target.position = PointOnPath(points, f), 1f, duration, (a, b, t) => a + (b - a) * t);
        }

        private static float DeltaAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            return d > 180f ? d - 360f : d <= -180f ? d + 360f : d;
        }

        private static Vector3 PointOnPath(Vector3[] points, float f)
        {
            float length = 0f;
            for (int i = 1; i < points.Length; i++)
            {
                length += Vector3.Distance(points[i - 1], points[i]);
            }
            float left = Math.Max(0f, Math.Min(f, 1f)) * length;
            for (int i = 1; i < points.Length; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                if (left <= segment && segment > 0f)
                {
                    return points[i - 1] + (points[i] - points[i - 1]) * (left / segment);
                }
                left -= segment;
            }
            return points[points.Length - 1];
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_Ease = ease;
            return t;
        }

        // -1 loops for ever
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.m_Loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.m_LoopType = loopType;
            return SetLoops(t, loops);
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }
    }
}
