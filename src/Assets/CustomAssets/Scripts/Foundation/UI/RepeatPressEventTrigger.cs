/*
 * Fires OnLongPressed repeatedly while the pointer stays down, speeding up the longer it is held.
 * A press fires OnLongPressedStart, and after longPressDelay seconds Update begins invoking
 * OnLongPressed. Release or exit stops the repeats and fires OnLongPressedExit.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class RepeatPressEventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {
		public UnityEvent OnLongPressed;
		public UnityEvent OnLongPressedStart;
		public UnityEvent OnLongPressedExit;


		private bool _isTouchDown = false; //按下的标志  
		private bool _isLongpress = false; //是否为长按  
		private float _touchBegin = 0; //按下开始时间  
		private float _lastInvokeTime = 0f; //上次调用时间
		private int _longPressCount = 0;   //长按次数
		public float interval = 0.1f;
		public float longPressDelay = 0.1f;

		private void Update() {
			if (_isTouchDown) {
				if (_isLongpress) {
					var dt = Time.time - _lastInvokeTime;
					// The inspector value of interval is overwritten here: 0.4s for the first 10
					// repeats, 0.2s up to 20, 0.05s up to 30, then 0.03s.
					if (_longPressCount < 10) {
						interval = 0.4f;
					}
					else if (_longPressCount >= 10 && _longPressCount < 20) {
						interval = 0.2f;
					}
					else if (_longPressCount >= 20 && _longPressCount < 30) {
						interval = 0.05f;
					}
					else {
						interval = 0.03f;
					}
					// _lastInvokeTime is not reset on press, so the first repeat fires at once
					// unless the previous one happened within interval.
					if (dt >= interval) {
						OnLongPressed.Invoke();
						_lastInvokeTime = Time.time;
						_longPressCount++;
					}
				}
				else {
					var pressTime = Time.time - _touchBegin;
					if (pressTime > longPressDelay) {
						_isLongpress = true;
					}
				}
			}
		}

		public void OnPointerDown(PointerEventData eventData) {
			_touchBegin = Time.time;
			_isTouchDown = true;
			_longPressCount = 0;
			OnLongPressedStart.Invoke();
			return;
		}

		public void OnPointerExit(PointerEventData eventData) {
			_isTouchDown = false;
			_isLongpress = false;
			OnLongPressedExit.Invoke();
			return;
		}

		public void OnPointerUp(PointerEventData eventData) {
			_isTouchDown = false;
			_isLongpress = false;
			OnLongPressedExit.Invoke();
			return;
		}
	}
}
