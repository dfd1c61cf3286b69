/*
 * Decides each frame whether touches should reach the camera controller. Input counts as valid
 * with exactly one or two touches, each off UI or over UI while PointerResponser.PressOnScene is
 * set. LateUpdate writes the inverse to TouchInputController.IsInputOnLockedArea.
 */
using BitBenderGames;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation._3rdExt.mobile_touch_camera
{
    public class UguiFingersHoldDefine : MonoBehaviour
    {
        #region Field

        [SerializeField]
        protected TouchInputController TouchInputController;

        #endregion

        /// <summary>
        /// 1本指のみ押されてるか
        /// or  2本指のみ押されてるか
        /// </summary>
        public static bool NotPointerOverUi()
        {
            // No touches, or three or more, return false, so LateUpdate locks input.
            return IsOneFingerHold() || IsTwoFingersHold();
        }

        #region LifeCycle

        protected void LateUpdate()
        {
            TouchInputController.IsInputOnLockedArea = !NotPointerOverUi();
        }

        #endregion
        
        private static bool IsOneFingerHold()
        {
            return Input.touchCount == 1 && IsNotPointerOverUi(0);
        }

        private static bool IsTwoFingersHold()
        {
            return Input.touchCount == 2 && IsNotPointerOverUi(0) && IsNotPointerOverUi(1);
        }

        private static bool IsNotPointerOverUi(int index = -1)
        {
            // With no current EventSystem every touch counts as off UI; && binds tighter than ||,
            // so a touch over UI passes only when PressOnScene is true.
            return UnityEngine.EventSystems.EventSystem.current == null
                   || (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(
                           Input.GetTouch(index).fingerId)
                       && UI.PointerResponser.PressOnScene
                       || !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(
                           Input.GetTouch(index).fingerId)
                   );
        }
        
    }
}
