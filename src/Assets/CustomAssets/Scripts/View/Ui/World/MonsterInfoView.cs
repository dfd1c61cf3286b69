/*
 * Fills the monster info window from its model view's world point. It shows the coordinates and
 * looks up the enemy config by monster id. It rebuilds the drop list in the scroll view from the
 * config's DropShow ids and shows the localized name and description. The back button closes the
 * window.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.ModelView.Ui.World;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.World
{
    public class MonsterInfoView : Window<MonsterInfoModelView>
    {
        public Text XCoord;
        public Text YCoord;
        public Text Name;
        public Text Desc;
        public ScrollRect Scroll;
        public MonsterDropItem ItemPrefab;

        public Button BackBtn;

        protected override void Refresh(object dataChangedInfos = null)
        {
            var wp = ModelView.WorldPoint;
            XCoord.text = wp.Coord.X.ToString();
            // The map uses X and Z as its ground axes, so Z is shown in the Y field.
            YCoord.text = wp.Coord.Z.ToString();

            // The enemy config is looked up by the monster id stored on the world point and
            // supplies the drops, name and description.
            var md = Singleton<GdsManager>.Instance.GetGds<GdsEnemySet>().GetItemById(wp.MonsterData.MonsterId);
            // DropShow is a semicolon-separated list of item ids; empty entries are skipped.
            var drops = md.DropShow.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (Transform child in Scroll.content)
            {
                // Unity destroys these objects at the end of the frame, so they may still be
                // present while the new entries are added.
                Destroy(child.gameObject);
            }
            foreach (var t in drops)
            {
                // Every entry must be an integer string, or int.Parse throws and the rest of the
                // list is not built.
                var id = int.Parse(t);
                var item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(id);
                // Each refresh adds new entries to the scroll content after clearing the earlier
                // ones.
                var monsterDropItem = Instantiate(ItemPrefab,Scroll.content,false);
                // The drop item loads its icon from the item config.
                monsterDropItem.InitWithConf(item);
            }

            Name.text = LangUtil.GetString(md.Name);
            Desc.text = LangUtil.GetString(md.Description);
        }

        void Start()
        {
            // The listener is added once in Start, so repeated refreshes do not stack handlers.
            BackBtn.onClick.AddListener(OnClickBack);
        }

        private void OnClickBack()
        {
            Close(WindowAni.CloseAniNone);
        }
    }
}
