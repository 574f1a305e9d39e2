// Replacement for DOTween (plug-in): the DOTween entry points and the DO... shortcuts on engine objects.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) => FloatTo(null, getter, setter, endValue, duration);

        internal static Tweener FloatTo(UnityEngine.Object target, Func<float> getter, Action<float> setter, float endValue, float duration) =>
            new Tweener(target, duration, () => { float s = getter(); return t => setter(s + (endValue - s) * t); });

        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            return new Tweener(null, duration, () => { int s = getter(); return t => setter((int)Math.Round(s + (endValue - s) * (double)t)); });
        }

        public static Sequence Sequence() { return new Sequence(); }

        internal static Tweener VectorTo(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () => { Vector3 s = getter(); return t => setter(s + (endValue - s) * t); });
        }

        internal static Tweener ColorTo(UnityEngine.Object target, Func<Color> getter, Action<Color> setter, Color end, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Color s = getter();
                return t => setter(new Color(s.r + (end.r - s.r) * t, s.g + (end.g - s.g) * t, s.b + (end.b - s.b) * t, s.a + (end.a - s.a) * t));
            });
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform tr, Vector3 endValue, float duration)
        {
            return DOTween.VectorTo(tr, () => tr.position, v => tr.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform tr, Vector3 endValue, float duration)
        {
            return DOTween.VectorTo(tr, () => tr.localPosition, v => tr.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform tr, float endValue, float duration, bool snapping) =>
            DOTween.FloatTo(tr, () => tr.localPosition.x, x => { Vector3 p = tr.localPosition; p.x = x; tr.localPosition = p; }, endValue, duration);

        public static Tweener DOLocalMoveY(this Transform tr, float endValue, float duration) =>
            DOTween.FloatTo(tr, () => tr.localPosition.y, y => { Vector3 p = tr.localPosition; p.y = y; tr.localPosition = p; }, endValue, duration);

        public static Tweener DOScale(this Transform tr, float endValue, float duration)
        {
            return DOTween.VectorTo(tr, () => tr.localScale, v => tr.localScale = v, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleY(this Transform tr, float endValue, float duration) =>
            DOTween.FloatTo(tr, () => tr.localScale.y, y => { Vector3 v = tr.localScale; v.y = y; tr.localScale = v; }, endValue, duration);

        // FastBeyond360: the euler angles run straight from the current ones to endValue, whole turns included.
        public static Tweener DORotate(this Transform tr, Vector3 endValue, float duration, RotateMode mode)
        {
            return DOTween.VectorTo(tr, () => tr.eulerAngles, v => tr.rotation = Quaternion.Euler(v), endValue, duration);
        }

        // Jerks the local position in about vibrato directions per second, each turned back from the last by up to
        // randomness degrees, fading from strength to nothing, and ends where it began.
        public static Tweener DOShakePosition(this Transform tr, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false)
        {
            return new Tweener(tr, duration, () =>
            {
                Vector3 origin = tr.localPosition;
                int n = Math.Max(2, (int)(vibrato * duration));
                Vector3[] points = new Vector3[n + 1];
                Vector3 dir = Quaternion.Euler(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), 0f) * new Vector3(1f, 0f, 0f);
                for (int k = 1; k < n; k++)
                {
                    points[k] = dir * (strength * (1f - (float)k / n));
                    dir = Quaternion.Euler(UnityEngine.Random.Range(-randomness, randomness), UnityEngine.Random.Range(-randomness, randomness), 0f) * (dir * -1f);
                }
                return t =>
                {
                    float f = t * n;
                    int k = Math.Min((int)f, n - 1);
                    tr.localPosition = origin + points[k] + (points[k + 1] - points[k]) * (f - k);
                };
            }).SetEase(Ease.Linear);
        }

        public static Tweener DOFieldOfView(this Camera camera, float endValue, float duration)
        {
            return DOTween.FloatTo(camera, () => camera.fieldOfView, f => camera.fieldOfView = f, endValue, duration);
        }

        public static Tweener DOColor(this Camera camera, Color endValue, float duration)
        {
            return DOTween.ColorTo(camera, () => camera.backgroundColor, c => camera.backgroundColor = c, endValue, duration);
        }

        public static Tweener DOColor(this Material material, Color endValue, float duration)
        {
            return DOTween.ColorTo(material, () => material.color, c => material.color = c, endValue, duration);
        }
    }
}
