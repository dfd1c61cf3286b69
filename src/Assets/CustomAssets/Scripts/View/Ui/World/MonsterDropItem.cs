/*
 * Shows one dropped item in the monster info list by loading the item's icon sprite from the UI
 * items prefab folder and keeping its config.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.World
{
    public class MonsterDropItem:MonoBehaviour
    {
        [SerializeField]
        protected  Image IconSprite;

        private Item _conf;


        public void InitWithConf(Item conf)
        {
            // The sprite path is the folder prefix plus the config's Icon value.
            IconSprite.sprite = Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Items/"+conf.Icon);
            _conf = conf;
        }
    }
}
