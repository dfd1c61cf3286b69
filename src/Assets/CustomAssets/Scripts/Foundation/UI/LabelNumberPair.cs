/*
 * Shows a StringIntPair in two Text fields: the string as it is, and the integer through ToString.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class LabelNumberPair : MonoBehaviour {
		[SerializeField] protected Text StringText;
		[SerializeField] protected Text IntText;


		public void Refresh(StringIntPair stringIntPair) {
			StringText.text = stringIntPair.String;
			IntText.text = stringIntPair.Int.ToString();
		}
	}
}
