/*
 * Menu for a monster point on the world map. It reuses the building menu and shows the enemy's
 * configured name. Only the info button stays visible, and it opens the monster info window for
 * this point.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.View.UiManager;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.World
{
    public class MonsterMenu:BuildingMenu
    {
        protected override void RefreshPart()
        {
            var user = Singleton<GdsManager>.Instance.GetGds<GdsEnemySet>().GetItemById(ModelView.Wpoint.MonsterData.MonsterId);
            // Here Name is shown as stored in the enemy config, without a LangUtil lookup.
            UserName.text = user.Name;
            SignBtn.gameObject.SetActive(false);
            InfoBtn.gameObject.SetActive(true);
            DetectBtn.gameObject.SetActive(false);
        }

        protected override void OnInfoClick()
        {
            // The world point is passed to the monster info window as its data.
            CODWindowManager.Instance.Open(UiViewEnum.MonsterInfo, ModelView.Wpoint);
        }
    }
}
