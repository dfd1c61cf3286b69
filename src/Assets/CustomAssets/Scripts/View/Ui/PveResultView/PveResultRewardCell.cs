/*
 * Shows one reward on the result screen as a plus-prefixed amount formatted by Num_CMD, with an
 * optional icon.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.PveResultView
{
	public class PveResultRewardCell : MonoBehaviour
	{
		[SerializeField] protected Image ItemImage;
		[SerializeField] protected Text NumText;
		
		public void SetCellInfo(ProtoItem item)
		{
			// Sets only the amount; the icon stays as it was.
			NumText.text = "+" + item.Count.Num_CMD();
		}

		public void SetCellInfo(string imageName, int num)
		{
			ItemImage.sprite = Foundation.Res.Assets.Load<Sprite>(imageName);
			NumText.text = "+" + num.Num_CMD();
		}
	}
}
