/*
 * Shows one suggestion line on the result screen by copying the given string into its text.
 */
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.PveResultView
{
	public class PveResultSuggestionCell : MonoBehaviour
	{
		[SerializeField]
		protected Text SuggestionText;

		public void SetCellInfo(string suggestion)
		{
			SuggestionText.text = suggestion;
		}
	}
}
