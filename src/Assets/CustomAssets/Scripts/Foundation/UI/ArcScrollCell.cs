/*
 * A scroll-list cell that bends the column into an arc and fades toward the ends. Each frame it
 * treats the Container's world position as a screen point inside the parent canvas and measures
 * its vertical distance from OffY. It then shifts the Container sideways along a circle of radius
 * 400 and sets the CanvasGroup alpha from that distance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    public class ArcScrollCell : MonoBehaviour
    {
        public int OffY { get; set; }
        [SerializeField]
        public Text NameText;
        [SerializeField]
        protected Image IconImage;
        [SerializeField]
        protected Image LockImage;
        [SerializeField]
        protected GameObject Container;
        [SerializeField]
        protected Text LvText;

        private CanvasGroup _alphaGroup;
        /// <summary>
        /// This is static, so the first cell to start finds the parent canvas and every later cell
        /// reuses it.
        /// </summary>
        private static Canvas _canvas;
        private UnityEngine.Camera _camera;

        public void Start()
        {
            if (_canvas == null)
            {
                _canvas = GetComponentInParent<Canvas>();
            }

            _camera = GetComponent<UnityEngine.Camera>();
            _alphaGroup = GetComponent<CanvasGroup>();
            LvText.text = string.Empty;
        }

        public void Update()
        {
            if (_canvas == null || _alphaGroup == null || gameObject.transform.childCount <= 0)
            {
                return;
            }

            Vector2 pos;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_canvas.transform as RectTransform,Container.transform.position, _camera, out pos))
            {
                return;
            }

            var y = pos.y - OffY;
            // The angle comes from the vertical distance over a radius of 400. For example, y =
            // 400 gives 45 degrees and x = -400 + 400·cos45 ≈ -117, so cells farther from the
            // centre slide farther left.
            var toCalAngle = Mathf.Atan2(y, 400)*Mathf.Rad2Deg;
            var x = -400 + 400*Mathf.Cos(toCalAngle*Mathf.Deg2Rad);
            Container.transform.localPosition = new Vector3(x, 0, 0);

            if (IconImage == null)
            {
                return;
            }
            var yAbs = Mathf.Abs(y);
			float alpha = 1;
            // Within 122 units of the centre the cell stays opaque. Beyond that, alpha is 1 −
            // |y|/260 with the ratio capped at 1; for example, |y| = 200 gives about 0.23, and
            // past 260 the cell is invisible.
            if (yAbs > 122 || yAbs < -122)
            {
                var proY = yAbs / 260;
                if (proY > 1)
                {
                    proY = 1;
                }

                alpha = 1 - proY;
            }
            _alphaGroup.alpha = alpha;

        }

        public void SetTextAndIcon(string nameStr, Sprite icon,int index, bool lockFlag = false)
        {
            NameText.text = nameStr;
            if (icon != null)
            {
                IconImage.sprite = icon;
                // Scaling by the smaller ratio keeps the aspect and makes the longer side 100; for
                // example, a 200×50 sprite becomes 100×25.
                float textureX = 100f / (icon.textureRect.width);
                float textureY = 100f / (icon.textureRect.height);

                float texturRate = Math.Min(textureX, textureY);
                IconImage.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, icon.textureRect.width * texturRate);
                IconImage.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, icon.textureRect.height * texturRate);
                if (lockFlag)
                {
                    UiEffectTool.SetImageGray(IconImage, true);
                }
            }
            LockImage.gameObject.SetActive(lockFlag);
        }
    }
}
