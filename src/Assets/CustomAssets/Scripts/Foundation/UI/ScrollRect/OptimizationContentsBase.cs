/*
 * Base for scroll views that keep items only for the visible index range. A subclass supplies
 * ShowRange, an inclusive min and max index, and ContentsSize. Refresh resizes Content, compares
 * the range with the one from the previous call, spawns or despawns only the indices that entered
 * or left, then calls ItemRefreshAction for every live item. CurrentUseDictionary maps each index
 * to its live item and must agree with LastShowRange, since spawning an index already present or
 * despawning a missing one throws.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ObjectPool;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI.ScrollRect {
	public abstract class OptimizationContentsBase : MonoBehaviour {
		public virtual Action<Transform, int> ItemRefreshAction { get; set; }
		public virtual Action<Transform, int> ItemAddAction { get; set; }

		[SerializeField] protected UnityEngine.UI.ScrollRect ScrollRect;
		[SerializeField] protected Transform ItemPrefabTransform;
		[SerializeField] protected Pool ItemsPool;

		protected readonly Dictionary<int, Transform> CurrentUseDictionary = new Dictionary<int, Transform>();
		protected KeyValuePair<int, int>? LastShowRange;

		protected abstract KeyValuePair<int, int> ShowRange { get; }
		protected abstract Vector2 ContentsSize { get; }

		protected virtual Func<Transform, Transform> SpawnItemFunc { get { return ItemsPool.Spawn; } }
		protected virtual Action<Transform> DespawnItemAction { get { return ItemsPool.Despawn; } }
		protected virtual RectTransform Content { get { return ScrollRect.content; } }
		protected virtual RectTransform Viewport { get { return ScrollRect.viewport; } }

		public void Refresh() {
			Content.SetRectTransformSize(ContentsSize);
			var showRangeSnap = ShowRange;
			var showMin = showRangeSnap.Key;
			var showMax = showRangeSnap.Value;

			if (!LastShowRange.HasValue) {
				SpawnItems(showMin, showMax);
			} else {
				var lastMin = LastShowRange.Value.Key;
				var lastMax = LastShowRange.Value.Value;
				// A range with max below min is empty, so every item of the last range is
				// despawned.
				if (showMax < showMin) {
					DespawnItems(lastMin, lastMax);
				} else if (showMax <= lastMin || showMin >= lastMax) {
					// Ranges that only touch keep the shared index: last 0-5 and new 5-10 despawn
					// 0-4 and spawn 6-10.
					DespawnItems(showMax == lastMin ? lastMin + 1 : lastMin, showMin == lastMax ? lastMax - 1 : lastMax);
					SpawnItems(showMin == lastMax ? showMin + 1 : showMin, showMax == lastMin ? showMax - 1 : showMax);
				} else if (showMin <= lastMin && showMax >= lastMax) {
					SpawnItems(showMin, lastMin - 1);
					SpawnItems(lastMax + 1, showMax);
				} else if (showMin >= lastMin && showMax <= lastMax) {
					DespawnItems(lastMin, showMin - 1);
					DespawnItems(showMax + 1, lastMax);
				} else if (showMin < lastMin && showMax > lastMin && showMax < lastMax) {
					DespawnItems(showMax + 1, lastMax);
					SpawnItems(showMin, lastMin - 1);
				} else if (showMin > lastMin && showMin < lastMax && showMax > lastMax) {
					DespawnItems(lastMin, showMin - 1);
					SpawnItems(lastMax + 1, showMax);
				}
			}
			LastShowRange = showRangeSnap;
			if (ItemRefreshAction != null) {
				foreach (var kv in CurrentUseDictionary)
					ItemRefreshAction(kv.Value, kv.Key);
			}
		}

		protected virtual void SpawnItems(int min, int max) {
			for (var i = min; i <= max; i++) {
				// SpawnItemFunc defaults to the pool's Spawn, and ItemAddAction sees each new item
				// once, before ItemRefreshAction.
				var trans = ItemPrefabTransform.AddChildAsLastSibling(Content, SpawnItemFunc);
				CurrentUseDictionary.Add(i, trans);
				if (ItemAddAction != null)
					ItemAddAction(trans, i);
			}
		}

		protected virtual void DespawnItems(int min, int max) {
			for (var i = min; i <= max; i++) {
				var trans = CurrentUseDictionary[i];
				CurrentUseDictionary.Remove(i);
				// DespawnItemAction defaults to the pool's Despawn.
				trans.Destroy(DespawnItemAction);
			}
		}
	}
}
