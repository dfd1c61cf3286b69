// Stand-in for DOTween (DG.Tweening): the shortcut extension methods on Transform and Image.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static T On<T>(T tween, object target) where T : Tween { tween.target = target; return tween; }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform t, Vector3 endValue, float duration) =>
            On(DOTween.To(() => t.position, x => t.position = x, endValue, duration), t);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, Vector3 endValue, float duration) =>
            On(DOTween.To(() => t.localScale, x => t.localScale = x, endValue, duration), t);

        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image image, float endValue, float duration) =>
            On(DOTween.To(() => image.fillAmount, x => image.fillAmount = x, Mathf.Clamp01(endValue), duration), image);

        // Moves through the way points at constant speed along the line from the current position.
        public static TweenerCore<Vector3, Vector3[], PathOptions> DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D) =>
            On(new TweenerCore<Vector3, Vector3[], PathOptions>(() => t.position, x => t.position = x, path, duration, PointOnPath), t);

        /// <summary>
        /// This stub ignores pathType and pathMode, so a CatmullRom path still runs along straight
        /// segments. For example, from (0,0,0) through (3,0,0) and (3,4,0) the total is 7, and k
        /// 0.5 gives (3,0.5,0).
        /// </summary>
        static Vector3 PointOnPath(Vector3 start, Vector3[] points, float k)
        {
            if (points.Length == 0) return start;
            float total = 0, prevLen = 0;
            var prev = start;
            foreach (var p in points) { total += Vector3.Distance(prev, p); prev = p; }
            var want = total * k;
            prev = start;
            foreach (var p in points)
            {
                var len = Vector3.Distance(prev, p);
                if (prevLen + len >= want && len > 0) return prev + (p - prev) * ((want - prevLen) / len);
                prevLen += len;
                prev = p;
            }
            return points[points.Length - 1];
        }

        public static int DOKill(this Component target, bool complete = false) => TweenManager.Kill(target, complete);
    }
}
