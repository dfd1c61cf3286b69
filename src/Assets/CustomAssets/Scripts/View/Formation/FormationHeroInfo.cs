/*
 * Fills a ring image with a clamped ratio and shows the icon of the hero's type on a formation
 * label.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.View.Formation
{
    public class FormationHeroInfo : MonoBehaviour
    {
        [SerializeField] protected Image Pic;
        [SerializeField] protected Image Circle;

        public void SetCircle(ProtoHero ph, int value, int max)
        {
            // The ratio is cut to the range 0 to 1: value 3 of max 4 gives 0.75, and value 6 of
            // max 4 gives 1. The fill is set even when the hero type is not found, in which case
            // the icon stays as it was.
            float p = (float)value / (float)max;
            if (p >= 1.0f)
            {
                p = 1.0f;
            }
            if (p <= 0.0f)
            {
                p = 0.0f;
            }
            Circle.fillAmount = p;
            UFramework.HeroList h = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(ph.TypeId);
            if (h == null)
            {
                return;
            }
            Pic.sprite = Foundation.Res.Assets.Load<Sprite>(CODUtil.GetHeroIconByName(h.IconName));
        }
    }
}
