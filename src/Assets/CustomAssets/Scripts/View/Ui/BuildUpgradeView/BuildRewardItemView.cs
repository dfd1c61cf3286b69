/*
 * Shows one upgrade reward as its text and, when a sprite name is chosen for the reward type, an
 * icon.
 */
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView
{
    public class BuildRewardItemView : MonoBehaviour
    {
        [SerializeField]
        protected Image Icon;

        [SerializeField]
        protected Text ReqText;

        public void SetData(BuildUpgradeModelView.UpgradeRewardItemData data)
        {
            string icon = string.Empty;
            switch (data.RewardType)
            {
                case BuildUpgradeModelView.RewardType.Exp:
                    icon = string.Empty;
                    break;
                case BuildUpgradeModelView.RewardType.Prosperity:
                    icon = string.Empty;
                    break;
            }

            // A sprite is loaded only when the switch produced a non-empty name; otherwise Icon
            // keeps the sprite it already had. The text is set in every case.
            if (!string.IsNullOrEmpty(icon))
            {
                Icon.sprite = global::Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(icon);    
            }
            ReqText.text = data.RewardText;
        }
    }
}
