/*
 * Raises the static PointerClickEvent for clicks, dropping those that ended a drag unless the
 * pointer moved only a little.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class PointerClickResponser : MonoBehaviour, IPointerClickHandler {
		public static Action<PointerClickResponser, PointerEventData> PointerClickEvent;

		[SerializeField] protected float IgnoreDistance = 20f;

		public void OnPointerClick(PointerEventData eventData) {
			var vector2 = eventData.position - eventData.pressPosition;
			// The squared distance is compared, so a 4-pixel drag (16 < 20) still counts as a
			// click.
			if (!eventData.dragging || vector2.SqrMagnitude() < IgnoreDistance)
				Utility.SafePostEvent(PointerClickEvent, this, eventData);
		}
	}
}
