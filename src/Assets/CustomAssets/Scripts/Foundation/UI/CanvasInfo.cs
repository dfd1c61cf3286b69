/*
 * Lazily caches the canvas RectTransform size and the ratio of canvas width to screen width on
 * first read; for example, a 1080-wide canvas on a 540-pixel screen gives 2. OnDestroy clears both
 * caches so that a later instance recomputes them.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasInfo : Singleton<CanvasInfo>
    {
        private static Vector2? _canvasSizeDelta;

        public static Vector2 CanvasSizeDelta
        {
            get { return _canvasSizeDelta ?? (_canvasSizeDelta = Instance.GetComponent<RectTransform>().sizeDelta) ?? Vector2.zero;
            }
        }

        private static float? _canvasScreenRate;

        public static float CanvasScreenRate
        {
            get { return (float) (_canvasScreenRate ?? (_canvasScreenRate = (CanvasSizeDelta.x/Screen.width))); }
        }

        protected override void OnDestroy()
        {
            _canvasSizeDelta = null;
            _canvasScreenRate = null;
        }
    }
}
