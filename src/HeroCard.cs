/*
 * Shows one hero card from a server hero record, with its level, its name, type icon, portrait and
 * star range looked up in the hero table by TypeId. The detail button opens the hero detail window
 * with the same record.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.View.UiManager;
using UFramework;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;

public class HeroCard : MonoBehaviour
{
	[SerializeField]
	protected Button DetailBtn;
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

	private ProtoHero _ph;


	protected void Start ()
	{
		DetailBtn.onClick.AddListener (OnDetailClick);
	}

	public void SetData(ProtoHero ph){
		_ph = ph;
		// A null record is stored but leaves the previously shown fields as they were.
		if (_ph == null) {
			return;
		}
		LevelTxt.text = _ph.Level.ToString ();
        HeroList hero = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(_ph.TypeId);
		// The table stores a language key, which is turned into display text here.
		NameTxt.text = LangUtil.GetString (hero.Name);
		TypeImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite> (CODUtil.GetTypeIconByType (hero.ArmsType));
		TypeImg.SetNativeSize ();
		PeopleImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite> (CODUtil.GetHeroIconByName (hero.IconName));
		Stars.SetMax (hero.StarMax);
		Stars.SetStar (hero.StarMin);
	}

	private void OnDetailClick(){
        // Passes the record stored by the last SetData, so the detail window shows the hero
        // currently on this card.
        CODWindowManager.Instance.Open(UiViewEnum.HeroDetailView, _ph, WindowLayer.Screen, WindowAni.DefaultOpen);
	}
}
