/*
 * Shows progress as a slider fraction and text: 3 of 10 with "/" gives 0.3 and "3/10", and a total
 * of 0 leaves the slider as it was.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class ProgressNumbersPair : MonoBehaviour {
		[SerializeField] protected Slider Slider;
		[SerializeField] protected Text Text;

		public void Refresh(int achieved, int total, string seperator) {
			if (total != 0)
				Slider.value = achieved * 1f / total;
			Text.text = achieved + seperator + total;
		}
	}
}
