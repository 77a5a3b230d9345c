// Stand-in for DOTween (DG.Tweening): a tween moves its value linearly over its duration with the
// host's frames, sets the end value, then calls OnKill; a tween whose target is destroyed is killed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, InBack, OutBack, InOutBack, InCubic, OutCubic }
    public enum RotateMode { Fast }
    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float elapsed;
        TweenCallback onKill;

        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            running.Add(this);
            if (!hooked) { hooked = true; Host.AddTicker(StepAll); }
        }

        static void StepAll()
        {
            foreach (Tween t in running.ToList()) t.Step();
        }

        void Step()
        {
            if (!target) { running.Remove(this); return; }
            if (apply == null) apply = begin();
            elapsed += Time.deltaTime;
            float p = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(p);
            if (p >= 1) Kill();
        }

        public void Kill()
        {
            if (!running.Remove(this)) return;
            if (onKill != null) onKill();
        }

        /// <summary>
        /// The ease is ignored and every tween runs linearly in this stub, unlike DOTween, which
        /// shapes progress by the chosen ease curve.
        /// </summary>
        public Tween SetEase(Ease ease) { return this; }
        public Tween OnKill(TweenCallback action) { onKill = action; return this; }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

        static Tween Move(Transform t, Func<Vector3> from, Func<Vector3, float, Vector3> at, Action<Vector3> set, float duration)
        {
            return new Tween(t, duration, () => { Vector3 start = from(); return p => set(at(start, p)); });
        }

        public static Tween DOScale(this Transform t, float end, float duration) { return t.DOScale(new Vector3(end, end, end), duration); }
        public static Tween DOScale(this Transform t, Vector3 end, float duration)
        {
            return Move(t, () => t.localScale, (s, p) => Vector3.Lerp(s, end, p), v => t.localScale = v, duration);
        }
        public static Tween DOMove(this Transform t, Vector3 end, float duration)
        {
            return Move(t, () => t.position, (s, p) => Vector3.Lerp(s, end, p), v => t.position = v, duration);
        }
        /// <summary>
        /// snapping is ignored here, whereas DOTween rounds the moved values to whole numbers when
        /// it is true.
        /// </summary>
        public static Tween DOLocalMove(this Transform t, Vector3 end, float duration, bool snapping = false)
        {
            return Move(t, () => t.localPosition, (s, p) => Vector3.Lerp(s, end, p), v => t.localPosition = v, duration);
        }
        public static Tween DOLocalMoveX(this Transform t, float end, float duration)
        {
            return Move(t, () => t.localPosition, (s, p) => new Vector3(Lerp(s.x, end, p), t.localPosition.y, t.localPosition.z), v => t.localPosition = v, duration);
        }
        public static Tween DOLocalMoveY(this Transform t, float end, float duration)
        {
            return Move(t, () => t.localPosition, (s, p) => new Vector3(t.localPosition.x, Lerp(s.y, end, p), t.localPosition.z), v => t.localPosition = v, duration);
        }
        public static Tween DOLocalRotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Move(t, () => t.localEulerAngles, (s, p) => p >= 1 ? end : Vector3.Lerp(s, end, p), v => t.localEulerAngles = v, duration);
        }

        public static Tween DOFade(this Graphic g, float end, float duration)
        {
            return new Tween(g, duration, () =>
            {
                float start = g.color.a;
                return p => { Color c = g.color; c.a = Lerp(start, end, p); g.color = c; };
            });
        }
        public static Tween DOColor(this Graphic g, Color end, float duration)
        {
            return new Tween(g, duration, () => { Color start = g.color; return p => g.color = Color.Lerp(start, end, p); });
        }
        /// <summary>Types the string out over the duration.</summary>
        public static Tween DOText(this Text t, string end, float duration)
        {
            return new Tween(t, duration, () => p => t.text = end.Substring(0, (int)Math.Round(end.Length * p)));
        }
    }
}
