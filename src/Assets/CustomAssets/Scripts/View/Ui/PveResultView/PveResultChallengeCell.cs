/*
 * Shows one challenge row on the result screen, taking its text from the given TargetInfo's
 * Description and overwriting it on each call.
 */
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UFramework;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.PveResultView
{
	public class PveResultChallengeCell : MonoBehaviour
	{
		[SerializeField] protected Text ChallengeText;

		public void SetCellInfo(TargetInfo targetInfo)
		{
			ChallengeText.text = targetInfo.Description();
		}

    }
}
