/*
 * Places children on an arc below the origin, AngleBetweenNeighbor degrees apart and centered on
 * straight down.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class RoundLayout : MonoBehaviour {
		public float Radius;
		public float AngleBetweenNeighbor = 10f;

		[ContextMenu("Apply")]
		public virtual void Apply() {
			var childCount = transform.childCount;
			var positions = GetChildrenPositions(childCount);
			for (var i = 0; i != childCount; i++) {
				var child = transform.GetChild(i);
				var vector2 = positions[i];
				var position = new Vector3(vector2.x, vector2.y);
				child.localPosition = position;
			}
		}

		protected virtual List<Vector2> GetChildrenPositions(int number) {
			// Dividing by 57.29578 turns degrees into radians: 4 children at 10 degrees sit at
			// -15, -5, 5 and 15 degrees, and angle 0 maps to (0, -Radius).
			var centerIndex = (number - 1) / 2f;
			var list = new List<Vector2>();
			for (var i = 0; i != number; i++) {
				var angle = (i - centerIndex) * AngleBetweenNeighbor / 57.29578f;
				list.Add(new Vector2(Mathf.Sin(angle) * Radius, -Mathf.Cos(angle) * Radius));
			}
			return list;
		}
	}
}
