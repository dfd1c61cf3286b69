/*
 * Fills one hero row of the battle display from an ArmyEntity: the hero name from GdsHeroList by
 * Data.HeroId, the arms name from GdsArmsData by Data.Id, and the kill count. The icon is picked
 * from the hero's ArmsType. When isDead is true, the icon turns black and all three texts turn
 * grey.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.PvpHud
{
    /// <summary>
    /// 英雄cell
    /// </summary>
    public class PvpBattleHeroCell:MonoBehaviour
    {
        [SerializeField] protected Text HeroName;
        [SerializeField] protected Text ArmyName;
        [SerializeField] protected Text KillNum;
        [SerializeField] protected Image ArmyIcon;

        public void SetData(BattleLogic.Entities.ArmyEntity armyEntity, int killNum,bool isDead = false)
        {
            var heroInfo = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(armyEntity.Data.HeroId);
            HeroName.text = (LangUtil.GetString(heroInfo.Name));
            var armyGds = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(armyEntity.Data.Id);
            ArmyName.text = (LangUtil.GetString(armyGds.Name));
            KillNum.text = killNum.ToString();
            ArmyIcon.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetArmyTypeIconByType(heroInfo.ArmsType));
            // Resizes the Image to the newly loaded sprite's pixel size.
            ArmyIcon.SetNativeSize();
            if (isDead)
            {
                ArmyIcon.color = new Color(0,0,0);
                HeroName.color = new Color(0.44705883f,0.44705883f,0.44705883f);
                ArmyName.color = new Color(0.44705883f,0.44705883f,0.44705883f);
                KillNum.color = new Color(0.44705883f,0.44705883f,0.44705883f);
            }
        }
        
    }
}
