/*
 * Singleton access to the Canvas on its instance, looked up on first use and cached statically.
 * SetAsCanvas reparents a RectTransform under that instance, sets its scale to one and its local Z
 * to zero, and keeps the local X and Y that the reparenting produced.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    public class CanvasSingleton : Singleton<CanvasSingleton>
    {
        private static Canvas _canvas;
        public static Canvas Canvas
        {
            get
            {
                return _canvas != null ? _canvas :
                       (_canvas = Instance.GetComponent<Canvas>());
            }
        }

        public static void SetAsCanvas(RectTransform rectTransform)
        {
            rectTransform.SetParent(Instance.transform);
            rectTransform.localScale = Vector3.one;
            rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, rectTransform.localPosition.y, 0);
        }
    }
}
