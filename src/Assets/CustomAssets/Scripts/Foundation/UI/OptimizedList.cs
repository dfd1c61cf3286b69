/*
 * Virtualizes a scrolling list. On each LateUpdate in which the content has moved, it works out
 * which item indices fall within the visible span plus a margin row, hands items outside that span
 * to DespawnMethod, and creates missing ones through SpawnMethod. SpawnMethod, DespawnMethod,
 * TotalNumber and ItemNumberPerRowOrColumn must be set before the first LateUpdate, and each new
 * item receives its index through SendMessage with UpdateMessage.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class OptimizedList : MonoBehaviour {
		[SerializeField] protected RectTransform RangeRectTransform;
		[SerializeField] protected RectTransform VisibleRectTransform;
		[SerializeField] protected float ItemSize;
		[SerializeField] protected bool Horizontal;
		[SerializeField] protected GameObject ItemPrefab;
		[SerializeField] protected string UpdateMessage;

		private readonly List<GameObject> _itemList = new List<GameObject>();
		/// <summary>
		/// MaxValue makes the first LateUpdate always compute a layout.
		/// </summary>
		private float _lastFramePosition = float.MaxValue;

		public Action<Transform> DespawnMethod { get; set; }
		public Func<Transform, Transform> SpawnMethod { get; set; }
		public int TotalNumber { get; set; }
		public int ItemNumberPerRowOrColumn { get; set; }

		protected void LateUpdate() {
			var position = Horizontal ? RangeRectTransform.localPosition.x : RangeRectTransform.localPosition.y;
			if (Mathf.Abs(_lastFramePosition - position) < Mathf.Epsilon)
				return;

			// With ItemSize 100, position -250 and a 480 viewport, this gives row 2 and cover 5;
			// with 3 items per row, indices 6 to 23 are shown, clamped to TotalNumber - 1.
			var rowOrColumnForShow = Mathf.FloorToInt(-position / ItemSize);
			var canCoverRowOrColumnNumber = Mathf.FloorToInt((Horizontal ? VisibleRectTransform.sizeDelta.x : VisibleRectTransform.sizeDelta.y) / ItemSize) + 1;

			var firstItemIndex = Mathf.Clamp(rowOrColumnForShow * ItemNumberPerRowOrColumn, 0, TotalNumber - 1);
			var lastItemIndex = Mathf.Clamp((rowOrColumnForShow + canCoverRowOrColumnNumber + 1) * ItemNumberPerRowOrColumn - 1, 0, TotalNumber - 1);

			// Slots only grow, and a null slot means no spawned item.
			while (_itemList.Count < TotalNumber)
				_itemList.Add(null);

			for (var i = 0; i != _itemList.Count; i++) {
				var item = _itemList[i];
				if (item == null || i >= firstItemIndex && i <= lastItemIndex)
					continue;
				DespawnMethod(item.transform);
				_itemList[i] = null;
			}

			for (var index = Mathf.Max(firstItemIndex, 0); index <= lastItemIndex; index++) {
				var item = _itemList[index];
				if (item != null)
					continue;
				var transform = ItemPrefab.transform.AddChildAsLastSibling(RangeRectTransform, SpawnMethod);
				_itemList[index] = transform.gameObject;
				// Integer division puts every item in a row at the same coordinate along the
				// scroll axis.
				var rowOrColumn = ItemSize * (index / ItemNumberPerRowOrColumn);
				transform.GetComponent<RectTransform>().anchoredPosition = Horizontal ? new Vector2(rowOrColumn, 0) : new Vector2(0, rowOrColumn);
				transform.gameObject.SendMessage(UpdateMessage, index);
			}

			_lastFramePosition = position;
		}
	}
}
