// Stand-in for DOTween (DG.Tweening): tweens that advance on the engine's frame loop, with their ease and callbacks.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// DOTween defines many more eases; this stub has only these three.
    /// </summary>
    public enum Ease { Linear, OutQuad, InCubic }
    /// <summary>
    /// PathType lacks DOTween's CubicBezier, and PathMode keeps only Full3D, at DOTween's value 1.
    /// </summary>
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D = 1 }

    // A tween takes its start value on its first frame, then sets getter..end by the eased fraction of elapsed/duration.
    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        bool begun;
        internal bool active = true;

        protected Tween() => TweenManager.Add(this);

        internal abstract void Begin();
        internal abstract void Apply(float k);

        // Returns true once the tween has ended.
        internal bool Step(float dt)
        {
            if (!active) return true;
            if (!begun) { begun = true; Begin(); }
            elapsed += dt;
            var t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            Apply(Evaluate(ease, t));
            if (t < 1) return false;
            Finish(true);
            return true;
        }

        internal void Finish(bool complete)
        {
            if (!active) return;
            if (complete && !begun) { begun = true; Begin(); }
            if (complete) Apply(1);
            active = false;
            if (complete) onComplete?.Invoke();
        }

        static float Evaluate(Ease e, float t) => e switch
        {
            Ease.Linear => t,
            Ease.InCubic => t * t * t,
            _ => -t * (t - 2),
        };
    }

    public abstract class Tweener : Tween { }

    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new();

        internal static void Add(Tween t)
        {
            global::Plugins.FrameRunner.Add(Update);
            tweens.Add(t);
        }

        static void Update()
        {
            foreach (var t in tweens.ToArray())
                if (t.Step(Time.deltaTime)) tweens.Remove(t);
        }

        internal static int Kill(object target, bool complete)
        {
            var n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && ReferenceEquals(t.target, target)) { t.Finish(complete); tweens.Remove(t); n++; }
            return n;
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// This stub has only float and Vector3 overloads of DOTween.To, while DOTween has
        /// overloads for many more value types.
        /// </summary>
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new(getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k);
        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            new(getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t.Finish(complete);
        public static void Complete(this Tween t) => t.Finish(true);
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly DOGetter<T1> getter;
        readonly DOSetter<T1> setter;
        readonly T2 endValue;
        readonly Func<T1, T2, float, T1> lerp;
        T1 startValue;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, float, T1> lerp)
        {
            this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration; this.lerp = lerp;
        }

        internal override void Begin() => startValue = getter();
        internal override void Apply(float k) => setter(lerp(startValue, endValue, k));
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct PathOptions { }
}
