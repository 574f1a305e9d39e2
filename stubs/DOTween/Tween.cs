// Replacement for DOTween (plug-in): tweens, sequences, eases and loops, ticked by UnityHost's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, InExpo }

    public enum RotateMode { FastBeyond360 }

    // A running animation. Starts on the first frame after it is made, captures its start value then,
    // advances by Time.deltaTime and is killed when it completes.
    public abstract class Tween
    {
        internal object target;          // engine object whose destruction stops the tween (null for DOTween.To)
        internal float duration;
        internal int loops = 1;          // -1: forever
        internal Ease ease = Ease.OutQuad;
        internal Action onComplete;
        internal bool active = true, playing = true;
        bool started;
        double elapsed;
        int cycle;

        internal Tween() { TweenRunner.tweens.Add(this); }

        internal abstract void Startup();
        internal abstract void Apply(float position);   // position within one cycle, 0..duration

        internal void Tick(float dt)
        {
            if (target is UnityEngine.Object o && o == null) { DoKill(false); return; }
            if (!started) { started = true; Startup(); }
            elapsed += dt;
            if (loops >= 0 && elapsed >= (double)duration * loops - 1e-6) { DoKill(true); return; }
            int c = duration > 0f ? (int)(elapsed / duration) : 0;
            if (c > cycle) { Apply(duration); cycle = c; }
            Apply((float)(elapsed - (double)duration * c));
        }

        internal void DoKill(bool complete)
        {
            if (!active) return;
            active = false;
            TweenRunner.tweens.Remove(this);
            if (!complete) return;
            if (!started) { started = true; Startup(); }
            Apply(duration);
            if (onComplete != null) onComplete();
        }
    }

    // A tween of one value; made by DOTween.To and the DO... shortcuts.
    public class Tweener : Tween
    {
        readonly Func<Action<float>> startup;   // captures the start value, returns the setter of eased progress 0..1
        Action<float> set;

        internal Tweener(object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
        }

        internal override void Startup() { set = startup(); }

        internal override void Apply(float position)
        {
            float t = duration > 0f ? Math.Min(position / duration, 1f) : 1f;
            switch (ease)
            {
                case Ease.OutQuad: t = 1f - (1f - t) * (1f - t); break;
                case Ease.InExpo: t = t == 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f)); break;
            }
            set(t);
        }
    }

    // A timeline of intervals and callbacks.
    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Action>> callbacks = new List<KeyValuePair<float, Action>>();
        int fired;

        internal Sequence() { }

        public Sequence AppendInterval(float interval) { duration += interval; return this; }

        public Sequence AppendCallback(Action callback)
        {
            callbacks.Add(new KeyValuePair<float, Action>(duration, callback));
            return this;
        }

        internal override void Startup() { }

        internal override void Apply(float position)
        {
            while (fired < callbacks.Count && callbacks[fired].Key <= position + 1e-6f)
                callbacks[fired++].Value();
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { if (t != null) t.DoKill(complete); }

        public static T Pause<T>(this T t) where T : Tween { if (t != null) t.playing = false; return t; }

        public static T Play<T>(this T t) where T : Tween { if (t != null) t.playing = true; return t; }

        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.playing; }

        public static T OnComplete<T>(this T t, Action action) where T : Tween { if (t != null) t.onComplete = action; return t; }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
    }

    // Advances every live tween at the start of each engine frame; a reset of the engine drops them all.
    internal static class TweenRunner
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static TweenRunner()
        {
            UnityHost.FrameStarted += Update;
            UnityHost.Resetting += () => { foreach (Tween t in tweens.ToArray()) t.active = false; tweens.Clear(); };
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || !t.playing) continue;
                try { t.Tick(dt); }
                catch (Exception e) { t.DoKill(false); Debug.LogError(e); }
            }
        }
    }
}
