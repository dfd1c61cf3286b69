/*
 * Relays every EventSystems pointer and drag callback on this object to a matching static event,
 * so one subscriber can listen to all instances and tell them apart by the sender argument. Each
 * relay can be switched off by its Enable flag. It also maintains the static PressOnScene flag,
 * which stays true while a press that began on an instance with EnablePressOnScene has not yet
 * been released.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class PointerResponser : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IDropHandler, IPointerClickHandler, IPointerUpHandler, IPointerDownHandler {
		public static Action<PointerResponser, PointerEventData> BeginDragEvent;
		public static Action<PointerResponser, PointerEventData> EndDragEvent;
		public static Action<PointerResponser, PointerEventData> DragEvent;
		public static Action<PointerResponser, PointerEventData> DropEvent;
		public static Action<PointerResponser, PointerEventData> PointerClickEvent;
		public static Action<PointerResponser, PointerEventData> PointerUpEvent;
		public static Action<PointerResponser, PointerEventData> PointerDownEvent;

		/// <summary>
		/// This is shared by all instances, and the last down or up on any enabled instance decides
		/// it.
		/// </summary>
		public static bool PressOnScene { get; private set; }

		public bool EnablePressOnScene = true;
		[SerializeField] protected bool EnableIBeginDragHandler = true;
		[SerializeField] protected bool EnableIEndDragHandler = true;
		[SerializeField] protected bool EnableIDragHandler = true;
		[SerializeField] protected bool EnableIDropHandler = true;
		[SerializeField] protected bool EnableIPointerClickHandler = true;
		[SerializeField] protected bool EnableIPointerUpHandler = true;
		[SerializeField] protected bool EnableIPointerDownHandler = true;

		[SerializeField] protected float IgnoreDistance = 20f;

		/// <summary>
		/// This is false while this instance has set PressOnScene and not yet cleared it.
		/// </summary>
		private bool _recoverPressOnScene = true;


		public void OnBeginDrag(PointerEventData eventData) {
			if (EnableIBeginDragHandler)
				Utility.SafePostEvent(BeginDragEvent, this, eventData);
		}

		public void OnEndDrag(PointerEventData eventData) {
			if (EnableIEndDragHandler)
				Utility.SafePostEvent(EndDragEvent, this, eventData);
		}

		public void OnDrag(PointerEventData eventData) {
			if (EnableIDragHandler)
				Utility.SafePostEvent(DragEvent, this, eventData);
		}

		public void OnDrop(PointerEventData eventData) {
			if (EnableIDropHandler)
				Utility.SafePostEvent(DropEvent, this, eventData);
		}

		public void OnPointerClick(PointerEventData eventData) {
			var vector2 = eventData.position - eventData.pressPosition;
			if (EnableIPointerClickHandler) {
				// This uses the same click filter as PointerClickResponser: the squared drag
				// distance is compared with IgnoreDistance.
				if (!eventData.dragging || vector2.SqrMagnitude() < IgnoreDistance)
					Utility.SafePostEvent(PointerClickEvent, this, eventData);
			}
		}

		public void OnPointerDown(PointerEventData eventData) {
			if (EnablePressOnScene) {
				PressOnScene = true;
				_recoverPressOnScene = false;
			}

			if (EnableIPointerDownHandler)
				Utility.SafePostEvent(PointerDownEvent, this, eventData);
		}

		public void OnPointerUp(PointerEventData eventData) {
			if (EnablePressOnScene) {
				PressOnScene = false;
				_recoverPressOnScene = true;
			}

			if (EnableIPointerUpHandler)
				Utility.SafePostEvent(PointerUpEvent, this, eventData);
		}

		protected void OnDisable() {
			// When disabled mid-press, the pointer-up may never arrive, so the flag this instance
			// raised is cleared here; instances that raised nothing leave it alone.
			if (_recoverPressOnScene)
				return;
			PressOnScene = false;
			_recoverPressOnScene = true;
		}
	}
}
