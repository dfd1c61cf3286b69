/*
 * Rescales a UI hierarchy in place, including inactive children and this object. It re-anchors
 * every RectTransform at its parent's center, then multiplies positions, sizes and font sizes by
 * Scale.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class ScaleRectTransform : MonoBehaviour {
		[SerializeField] protected float Scale;

		[ContextMenu("Apply")]
		public void Apply() {
			var components = GetComponentsInChildren<RectTransform>(true);
			foreach (var trans in components) {
				var localPosition = trans.localPosition;
				// Restoring localPosition keeps each element where it was after re-anchoring.
				trans.anchorMax = trans.anchorMin = new Vector2(.5f, .5f);
				trans.localPosition = localPosition;
			}

			foreach (var trans in components) {
				trans.localPosition = trans.localPosition * Scale;
				trans.sizeDelta = trans.sizeDelta * Scale;
			}

			var texts = GetComponentsInChildren<Text>(true);
			foreach (var text in texts)
				text.fontSize = Mathf.CeilToInt(Scale * text.fontSize);
		}
	}
}
