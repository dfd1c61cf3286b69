/*
 * Drives an on-screen joystick knob and reports its offset, scaled by DragDistance, through
 * CurrentStateAct. A pointer down on DragRect or on DragRoot's own PointerResponser starts
 * dragging, and a pointer up on either one recenters the knob. While dragging, Update follows the
 * first touch or the mouse; otherwise it follows the W, A, S and D keys. Nothing moves or reports
 * while CurrentStateAct is null.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.CustomAssets.Scripts.View.Ui.Snipe
{
    public class DragHandle : MonoBehaviour
    {
        [SerializeField] protected RectTransform DragTarget;
        [SerializeField] protected PointerResponser DragRect;
        [SerializeField] protected RectTransform DragRoot;
        [SerializeField] protected float DragDistance;
        [SerializeField] protected float DragAmplitude=3f;

        private bool _isdraging = false;
        private RectTransform _recttan;

        /// <summary>
        /// Receives the knob's local x and y divided by DragDistance, each in the range -1 to 1
        /// after clamping.
        /// </summary>
        public Action<float, float> CurrentStateAct;
        private Vector3 _initDragRootPos;


        protected void OnEnable()
        {
            // The events are static, so this handler hears every PointerResponser and filters by
            // reference in the handlers below.
            PointerResponser.PointerDownEvent += OnPointerDownEvent;
            PointerResponser.PointerUpEvent += OnPointerUpEvent;

            _recttan = DragTarget.gameObject.GetComponent<RectTransform>();


            // Home position that DragRoot returns to on release from DragRect; it is captured
            // again on each enable.
            _initDragRootPos = DragRoot.position;
        }
        protected void OnDisable()
        {
            PointerResponser.PointerDownEvent -= OnPointerDownEvent;
            PointerResponser.PointerUpEvent -= OnPointerUpEvent;
        }


        protected void Update()
        {
            if (_isdraging&& CurrentStateAct != null)
            {
                if (Input.touchCount > 0)
                {
                    var t = Input.GetTouch(0);
                    _recttan.position = t.position;
                }
                else
                {
                    _recttan.position = Input.mousePosition;
                }
                // The knob is clamped to a circle of radius DragDistance around its parent's
                // origin. DragDistance must be positive because both the clamp and the report
                // divide by it. For example, DragDistance 100 and local (120, 160) give distance
                // 200, zoom 0.5, position (60, 80) and a report of (0.6, 0.8).
                float dis = Vector2.Distance(_recttan.localPosition, Vector2.zero);
                if (dis  > DragDistance)
                {
                    float zoom = DragDistance / dis;
                    _recttan.localPosition = new Vector2(_recttan.localPosition.x * zoom, _recttan.localPosition.y * zoom);
                }
                var temp = _recttan.localPosition;
                CurrentStateAct(temp.x / DragDistance, temp.y / DragDistance);
            }
            if (_isdraging == false && CurrentStateAct != null)
            {
                // Keys move the knob by DragAmplitude per frame, and the offset accumulates while
                // any key is held. For example, holding D with DragAmplitude 3 and DragDistance
                // 100 reaches 102 on frame 34, is clamped to 100 and reports (1, 0).
                bool work = false;
                if (Input.GetKey(KeyCode.W))
                {
                    _recttan.localPosition+= Vector3.up* DragAmplitude;
                    work = true;
                }
                if (Input.GetKey(KeyCode.S))
                {
                    _recttan.localPosition += Vector3.down * DragAmplitude;
                    work = true;
                }
                if (Input.GetKey(KeyCode.A))
                {
                    _recttan.localPosition += Vector3.left * DragAmplitude;
                    work = true;
                }
                if (Input.GetKey(KeyCode.D))
                {
                    _recttan.localPosition += Vector3.right * DragAmplitude;
                    work = true;
                }
                if (_recttan.localPosition.magnitude > DragDistance)
                {
                    var dir = _recttan.localPosition.normalized;
                    _recttan.localPosition = DragDistance * dir;
                    work = true;
                }
                if (work == true)
                {
                    CurrentStateAct(_recttan.localPosition.x / DragDistance, _recttan.localPosition.y / DragDistance);
                }
                else
                {
                    // With no key held, the knob snaps back to center without a report, so
                    // CurrentStateAct is not told about the return to zero.
                    _recttan.localPosition = Vector3.zero;
                }
            }
        }


        private void OnPointerUpEvent(PointerResponser responser, PointerEventData pointerEventData)
        {
            if (responser == DragRect)
            {
                DragRoot.position = _initDragRootPos;
                _recttan.localPosition = Vector2.zero;
                _isdraging = false;
            }
            if (responser==DragRoot.GetComponent<PointerResponser>())
            {
                _recttan.localPosition = Vector2.zero;
                _isdraging = false;
            }
        }
        private void OnPointerDownEvent(PointerResponser responser, PointerEventData pointerEventData)
        {
            if (responser == DragRect)
            {
                // A DragRect press moves the whole joystick to the press point; a press on
                // DragRoot itself drags from where the joystick already is.
                DragRoot.position = pointerEventData.position;
                _isdraging = true;
            }
            if (responser == DragRoot.GetComponent<PointerResponser>())
            {
                _isdraging = true;
            }
        }
    }
}
