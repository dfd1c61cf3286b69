using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Components
{
    /// <summary>
    /// A horizontal scroll list whose items can be dragged out upwards: a drag that starts more
    /// vertical than horizontal stops the list from scrolling and raises OnVerticalDragBegin; every
    /// drag's end raises OnDragEnd and lets the list scroll again.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        public static Action OnVerticalDragBegin;
        public static Action OnDragEnd;

        private ScrollRect _scrollRect;

        private ScrollRect Scroll
        {
            get
            {
                if (_scrollRect == null)
                {
                    _scrollRect = GetComponent<ScrollRect>();
                }
                return _scrollRect;
            }
        }

        public RectTransform content
        {
            get { return Scroll.content; }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            var delta = eventData.position - eventData.pressPosition;
            if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
            {
                Scroll.enabled = false;
                Utility.SafePostEvent(OnVerticalDragBegin);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            Scroll.enabled = true;
            Utility.SafePostEvent(OnDragEnd);
        }
    }
}
