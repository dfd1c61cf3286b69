/*
 * Fills a hero card for a gacha result. It looks up the HeroData row by id, then the HeroList row
 * for that hero's type. From those it sets the name, the arms-type icon and the star display. An
 * unknown hero id returns early and leaves the card as it was.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;
using UnityEngine.UI;
using UFramework;

public class GaChaHeroCard : MonoBehaviour
{
	[SerializeField]
	protected Text NameTxt;

	[SerializeField]
	protected Text LevelTxt;

	[SerializeField]
	protected Image PeopleImg;

	[SerializeField]
	protected Image TypeImg;

	[SerializeField]
	protected StarGroup Stars;

	public void SetData(int herodataid, int isadd)
	{
		// The second argument is ignored, and the call goes to the one-argument form.
		this.SetData(herodataid);
	}

	public void SetData(int herodataid)
	{
	    HeroData hd = Singleton<GdsManager>.Instance.GetGds<GdsHeroData>().GetItemById(herodataid);
	    if (hd == null)
	    {
	        return;
	    }

	    HeroList harmType = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(hd.TypeId);

		NameTxt.text = LangUtil.GetString(harmType.Name);

		TypeImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetTypeIconByType(harmType.ArmsType));
		// The type icon keeps its sprite's native pixel size.
		TypeImg.SetNativeSize();

		// Shows StarMin filled stars out of StarMax stars.
		Stars.SetMax(harmType.StarMax);
		Stars.SetStar(harmType.StarMin);
	}
}
