/*
 * Extends the reveal-by-count behavior so that, in NormalGray mode, objects beyond the count get
 * the Gray material instead of being deactivated.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class ImagesRevealCertainNumber : RevealCertainNumber {
		[SerializeField] protected ImagesRevealType RevealType;
		[SerializeField] protected Material Normal;
		[SerializeField] protected Material Gray;

		protected override void Awake() {
			switch (RevealType) {
			case ImagesRevealType.ShowHide:
				break;

			case ImagesRevealType.NormalGray:
				// This is assigned before base.Awake, so the first SetNumber already swaps
				// materials, and each object is expected to carry an Image.
				ShowHideMethodField = (o, b) => {
					var image = o.GetComponent<Image>();
					image.material = b ? Normal : Gray;
				};
				break;

			default:
				throw new ArgumentOutOfRangeException();
			}

			base.Awake();
		}

		public enum ImagesRevealType {
			ShowHide,
			NormalGray
		}
	}
}
