/*
 * Fills an item card for a gacha result from the GdsItem table. It sets the name, tints the two
 * rarity images by the item's Rare value and loads the icon from Prefabs/UI/Items. The extra count
 * line depends on the item's Behavior string. SetNum shows a quantity badge for any amount other
 * than 1.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;
using UnityEngine.UI;
using UFramework;

public class GaChaItemCard : MonoBehaviour
{
	[SerializeField]
	protected Text NameTxt;

	[SerializeField]
	protected Text NumTxt;

	[SerializeField]
	protected Text CountTxt;

	[SerializeField]
	protected Image ItemImg;

	[SerializeField]
	protected Image RareImg;

	[SerializeField]
	protected Image NumRareImg;

	public void SetData(int itemid, int mark)
	{
		// The mark argument is ignored, and the call goes to the one-argument form.
		this.SetData(itemid);
	}

	public void SetData(int itemid)
	{
	    Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(itemid);
	    if (item == null)
	    {
	        // An unknown id is logged, and the card keeps its previous contents.
	        Debug.LogError("ItemID = " + itemid + " is not have!!!!");
	        return;
	    }

		this.NameTxt.text = LangUtil.GetString(item.Name);
		this.RareImg.color = CODUtil.GetColorByRare(item.Rare);
		this.NumRareImg.color = CODUtil.GetColorByRare(item.Rare);
		this.ItemImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Items/" + item.Icon);
	    if (!string.IsNullOrEmpty(item.Behavior))
	    {
            // Enum.Parse is case-sensitive and throws if Behavior is not an ItemBehavior name.
            switch ((ItemBehavior)System.Enum.Parse(typeof(ItemBehavior), item.Behavior))
            {
                case ItemBehavior.SpeedItem:
                    // Speed items show a time taken from Param3, and resource items show an amount
                    // taken from Param2. Hero items and all other behaviours show no count.
                    CountTxt.text = CODUtil.SpeedTimeToString(item.Param3);
                    break;
                case ItemBehavior.ResourceItem:
                    CountTxt.text = CODUtil.ResourceCountToString(item.Param2);
                    break;
                case ItemBehavior.HeroItem:
                    CountTxt.text = string.Empty;
                    break;
                default:
                    CountTxt.text = string.Empty;
                    break;
            }
	    }
	    else
	    {
	        CountTxt.text = string.Empty;
	    }


	}

	public void SetNum(int num)
	{
		// Only exactly 1 hides the badge. Any other value, including 0, is shown as a number.
		if (num == 1)
		{
			this.NumRareImg.gameObject.SetActive(false);
		}
		else
		{
			this.NumRareImg.gameObject.SetActive(true);
			this.NumTxt.text = num.ToString();
		}
	}
}
