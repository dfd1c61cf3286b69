/*
 * Shows a hero's icon and levels after a battle and animates the hero's experience bar.
 * SetCellInfo sets the icon and level labels from the post-battle hero, then starts a coroutine.
 * The coroutine waits half a second, totals the experience gained across any level-ups using the
 * per-level requirements in GdsHeroLevelData, and fills the bar over up to 25 frames.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.PveResultView
{
	public class PveResultHeroCell : MonoBehaviour
	{
		[SerializeField] protected Image HeroImage;
		[SerializeField] protected Text ExpLv1Text;
		[SerializeField] protected Text ExpLv2Text;
		[SerializeField] protected Image ExpProgress;
		[SerializeField] protected GameObject Skilled;
		[SerializeField] protected Text SkilledLv1Text;
		[SerializeField] protected Text SkilledLv2Text;
		[SerializeField] protected Image SkilledProgress;

		public void SetCellInfo(ProtoHero heroBefore, ProtoHero heroAfter)
		{
			var gdsHero = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>();
			var heroInfo = gdsHero.GetItemById(heroAfter.TypeId);
			if (null != heroInfo)
			{
				HeroImage.sprite = Foundation.Res.Assets.Load<Sprite>(CODUtil.GetHeroIconByName(heroInfo.IconName));
			}

			ExpLv1Text.text = heroAfter.Level.ToString();
			ExpLv2Text.text = (heroAfter.Level + 1).ToString();
			StartCoroutine(ShowAddSlider(heroBefore, heroAfter));
			Skilled.gameObject.SetActive(false);
		}

		private IEnumerator ShowAddSlider(ProtoHero heroBefore, ProtoHero heroAfter)
		{
			yield return new WaitForSeconds(0.5f);
			int added = 0;
			// Example: going from level 3 with 40 exp to level 4 with 20 exp, where the entry for
			// level 4 needs 100, the gain is 100 - 40 + 20 = 80.
			if (heroBefore.Level == heroAfter.Level)
			{
				added = heroAfter.Exp - heroBefore.Exp;
			}
			else
			{
				for (int level = heroBefore.Level; level <= heroAfter.Level; ++ level)
				{
					var levelData = Singleton<GdsManager>.Instance.GetGds<GdsHeroLevelData>().GetItemById(level + 1);
					if (level < heroAfter.Level)
					{
						if (level == heroBefore.Level)
						{
							added += levelData.HeroExp - heroBefore.Exp;
						}
						else
						{
							added += levelData.HeroExp;
						}
					}
					else
					{
						added += heroAfter.Exp;
					}
				}
			}

			// Each step adds gap and yields a frame; a gain under 25 runs one step per point. With
			// a gain of 80 the gap is 3, so 25 steps animate 75.
			int spitCnt = 25;
			int gap = System.Math.Max(added / spitCnt, 1);
			long exp = heroBefore.Exp;
			int curLv = heroBefore.Level;
            for (int i = 0; i < spitCnt && added > i; ++ i)
			{
				exp += gap;
                var heroLevelData = Singleton<GdsManager>.Instance.GetGds<GdsHeroLevelData>().GetItemById(curLv + 1);
                // Passing the requirement raises the shown level and carries the excess into the
                // next level's bar; beyond the final level the bar shows the post-battle ratio
                // instead.
                if (exp > heroLevelData.HeroExp)
                {
                    curLv++;
                    if (curLv > heroAfter.Level)
                    {
						float percent = 1f * heroAfter.Exp / heroLevelData.HeroExp;
						// The bar is resized by width, 264 units when full and 17 high.
						ExpProgress.GetComponent<RectTransform>().sizeDelta = new Vector2(264f * percent, 17f);
						yield return new WaitForEndOfFrame();
                    }
                    else
                    {
                        exp -= heroLevelData.HeroExp;
                        heroLevelData = Singleton<GdsManager>.Instance.GetGds<GdsHeroLevelData>().GetItemById(curLv + 1);
                        float percent = 1f * exp / heroLevelData.HeroExp;
                        ExpProgress.GetComponent<RectTransform>().sizeDelta = new Vector2(264f * percent, 17f);
                        yield return new WaitForEndOfFrame();
                    }
                }
                else
                {
                    float percent = 1f * exp / heroLevelData.HeroExp;
                    ExpProgress.GetComponent<RectTransform>().sizeDelta = new Vector2(264f * percent, 17f);
                    yield return new WaitForEndOfFrame();
                }
            }
        }
	}
}
