/*
 * Routes drag begin, drag and end events from any object carrying this component to callbacks
 * registered under a string tag. The three callback tables are static, so every instance in every
 * scene shares them. All instances whose ScrollTag matches a registered tag fire the same
 * callbacks, and registration can happen before or after those instances exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// 处理 scrollview 嵌套时, 按住拖 scrollview 只能响应最里层 scrollview 问题的脚本
    /// 将该脚本添加到要响应拖拽的 scrollview 中即可
    /// </summary>
    public class ScrollViewDrag : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        /// <summary>
        /// Key looked up in the static tables on each drag event; an instance whose tag has no
        /// entry ignores that event.
        /// </summary>
        public string ScrollTag = "";
        private static readonly Dictionary<string, Action> OnScrollStartList = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Action> OnScrollEndList = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Action<PointerEventData>> OnScrollList = new Dictionary<string, Action<PointerEventData>>();

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (OnScrollStartList.ContainsKey(ScrollTag) && OnScrollStartList[ScrollTag] != null)
            {
                OnScrollStartList[ScrollTag]();
            }
        }
        public void OnDrag(PointerEventData eventData)
        {
            if (OnScrollList.ContainsKey(ScrollTag) && OnScrollList[ScrollTag] != null)
            {
                OnScrollList[ScrollTag](eventData);
            }
        }
        public void OnEndDrag(PointerEventData eventData)
        {
            if (OnScrollEndList.ContainsKey(ScrollTag) && OnScrollEndList[ScrollTag] != null)
            {
                OnScrollEndList[ScrollTag]();
            }
        }

        /// <summary>
        /// Each of the three callbacks is stored only when it is non-null, so a tag can listen to
        /// any subset of begin, drag and end.
        /// </summary>
        public static void RegisterDrag(string tag, Action beginDrag = null, Action endDrag = null, Action<PointerEventData> drag = null)
        {
            // Clearing the tag first makes re-registration replace every old callback, and it
            // keeps Dictionary.Add from throwing on a duplicate key.
            UnregisterDrag(tag);

            if (beginDrag != null)
            {
                OnScrollStartList.Add(tag, beginDrag);
            }
            if (endDrag != null)
            {
                OnScrollEndList.Add(tag, endDrag);
            }
            if (drag != null)
            {
                OnScrollList.Add(tag, drag);
            }
        }


        public static void UnregisterDrag(string tag)
        {
            if (OnScrollStartList.ContainsKey(tag))
            {
                OnScrollStartList.Remove(tag);
            }
            if (OnScrollEndList.ContainsKey(tag))
            {
                OnScrollEndList.Remove(tag);
            }
            if (OnScrollList.ContainsKey(tag))
            {
                OnScrollList.Remove(tag);
            }
        }
    }
}
