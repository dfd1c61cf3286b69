/*
 * Answers whether a screen point or the current touch lies over UI. Get raycasts every raycaster
 * of the current EventSystem at the given position, reusing one static PointerEventData and one
 * result list across calls. GetV2 checks only the first touch, at the moment it begins. The small
 * pair classes are plain field holders.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public static class CheckPointerOnUICanvas
    {
        /// <summary>
        /// Created lazily from the EventSystem that is current on first use, then reused even if
        /// EventSystem.current changes later.
        /// </summary>
        private static PointerEventData _sEventData;

        private static List<RaycastResult> _sResultList;

        public static bool Get(Vector3 clickPos)
        {
            // Check if it is over any graphic UI elements.
            if (EventSystem.current == null)
            {
                throw new System.NullReferenceException(string.Format("EventSystem - not initialized"));
            }

            if (_sEventData == null)
            {
                _sEventData = new PointerEventData(EventSystem.current);
            }

            _sEventData.position = clickPos;
            _sEventData.pressPosition = clickPos;

            if (_sResultList == null)
            {
                _sResultList = new List<RaycastResult>();
            }

            // RaycastAll clears the list before filling it, so the count reflects only this call.
            EventSystem.current.RaycastAll(_sEventData, _sResultList);

            // Any hit counts, whatever object was hit.
            return _sResultList.Count > 0;
        }

        /// <summary>
        /// Returns true only when the first touch began this frame, lies over an EventSystem object
        /// and some GameObject is currently selected. No touches or no EventSystem return false,
        /// and mouse input is not considered.
        /// </summary>
        public static bool GetV2()
        {
            if (EventSystem.current == null)
            {
                return false;
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        if (EventSystem.current.currentSelectedGameObject)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;

        }
    }

    public class StringIntPair
    {
        public string String;

        public int Int;
    }

    public class IntIntPair
    {
        public int Int0;

        public int Int1;
    }

    public class StringIntIntPair
    {
        public string String;

        public int Int0;

        public int Int1;
    }
}
