/*
 * Turns presses on a UI element into a virtual joystick. Press and release arrive through the
 * static PointerResponser events, and only those for DragTarget count. While the element is held,
 * it follows the first touch or the mouse and is kept within DragDistance of its local origin.
 * Each frame the offset goes to CurrentStateAct as per-axis values from -1 to 1.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.UI;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.AdvancedSniperStarterKit.SniperGame.FPSplayer.Scripts {
	
	public class DragHandle : MonoBehaviour {

        [SerializeField] protected PointerResponser DragTarget = null;
        [SerializeField] protected float            DragDistance;
        /// <summary>
        /// Gets the offset divided by DragDistance on each frame of a drag; while it is null,
        /// Update neither moves the element nor reports anything.
        /// </summary>
        public System.Action<float, float> CurrentStateAct;
        
        private bool               _isdraging    = false;
        private RectTransform Recttan = null;
        
        private void OnEnable() {
            PointerResponser.PointerDownEvent += OnPointerDownEvent;
            PointerResponser.PointerUpEvent += OnPointerUpEvent;
            // The RectTransform is cached on enable, so DragTarget must be assigned before this
            // component is enabled.
            Recttan = DragTarget.gameObject.GetComponent<RectTransform>();
        }

        private void OnDisable() {
            PointerResponser.PointerDownEvent -= OnPointerDownEvent;
            PointerResponser.PointerUpEvent -= OnPointerUpEvent;
        }

        private void OnPointerUpEvent(PointerResponser Responser, PointerEventData pointerEventData) {
            if (Responser == DragTarget) {
                // Releasing snaps the element back to its local origin, so the next report starts
                // from (0, 0).
                Recttan.localPosition = Vector2.zero;
                _isdraging = false;
            }
        }


        private void OnPointerDownEvent(PointerResponser Responser, PointerEventData pointerEventData) {
            if (Responser == DragTarget) {
                _isdraging = true;
            }
        }

        protected void Update() {
            if (_isdraging && CurrentStateAct != null) {
                if (Input.touchCount > 0) {
                    Touch touchEvent = Input.GetTouch(0);
                    // Only the first touch is followed. The position is set in screen space, and
                    // the localPosition read below gives the offset from the parent's origin.
                    Recttan.position = touchEvent.position;
                } else {
                    Recttan.position = Input.mousePosition;
                }

                float currdistance = Vector2.Distance(Recttan.localPosition, Vector2.zero);
                // Clamps to a circle. For example, with DragDistance 100 and local (120, 160), the
                // distance is 200 and f is 0.5, so the element moves to (60, 80) on the rim.
                if (currdistance > DragDistance) {
                    float f                    = DragDistance / currdistance;
                    Recttan.localPosition = new Vector2(Recttan.localPosition.x * f, Recttan.localPosition.y * f);
                }

                var localpos = Recttan.localPosition;
                // Continuing the example, (60, 80) over 100 reports (0.6, 0.8).
                CurrentStateAct.Invoke(localpos.x / DragDistance, localpos.y / DragDistance);
            }
        }
    }
}
