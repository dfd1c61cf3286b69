/*
 * Fills one row of the building upgrade window from a BuildingEffectItemData. An Unlock row shows
 * the given text and, when its building or soldier entry resolves, an icon loaded from that entry.
 * A Function row shows the event description, the formatted value and, if positive, the added
 * value. The icon and value widgets are reset first, so a reused row keeps none of them.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView;
using Assets.CustomAssets.Scripts.View.UiManager;
using UFramework;
using UnityEngine;
using UnityEngine.UI;
using Common = Assets.CustomAssets.Scripts.Foundation.Common;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView
{
    public class BuildEffectItemView : MonoBehaviour
    {
        [SerializeField] protected Text EffectName;
        [SerializeField] protected Image UnlockIcon;
        [SerializeField] protected Text EffectValue;
        [SerializeField] protected Text AdditionalValue;


        /// <summary>
        /// Only Unlock and Function are handled. Any other type leaves the values empty and keeps
        /// the previous EffectName.
        /// </summary>
        public void SetData(BuildUpgradeModelView.BuildingEffectItemData data)
        {
            UnlockIcon.gameObject.SetActive(false);
            AdditionalValue.text = EffectValue.text = string.Empty;
            if (data.EffectType == BuildUpgradeModelView.UpgradeEffectType.Unlock)
            {
                EffectName.text = data.UnlockText;
                string path = string.Empty;
                switch (data.UnLockType)
                {
                    // A building unlock resolves BuildingData and then its BuildingList entry for
                    // the icon name; a missing entry at either step leaves no path and no icon.
                    case BuildUpgradeModelView.UnLockType.Building:
                        BuildingData buildingData = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(data.UnlockId);
                        if (buildingData != null)
                        {
                            BuildingList buildingList = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(buildingData.TypeId);
                            if (buildingList != null)
                            {
                                path = "Prefabs/UI/Features/BuildAreaInfo/Sprites/" + buildingList.Icon;
                            }
                        }
                        break;
                    // The icon is switched on here, before the sprite is loaded below.
                    case BuildUpgradeModelView.UnLockType.Soldier:
                        ArmsData armsData = Common.Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(data.UnlockId);
                        if (armsData != null)
                        {
                            path = "Prefabs/UI/Soldier/" + armsData.Icon;
                            UnlockIcon.gameObject.SetActive(true);
                        }
                        break;
                }
                // An empty path means no entry resolved, so the icon stays hidden.
                if (!string.IsNullOrEmpty(path))
                {
                    UnlockIcon.sprite = Foundation.Res.Assets.Load<Sprite>(path);
                    UnlockIcon.gameObject.SetActive(true);
                }
            }
            else if (data.EffectType == BuildUpgradeModelView.UpgradeEffectType.Function)
            {
                // FunctionId selects an EventData entry whose Descript is a language key.
                EventData eventData = Common.Singleton<GdsManager>.Instance.GetGds<GdsEventData>().GetItemById(data.FunctionId);
                EffectName.text = LangUtil.GetString(eventData.Descript);
                EffectValue.text = CommonUtils.Num_CMD(data.FunctionValue);
                // The additional value is shown only when above zero, prefixed with a plus sign.
                if (data.FunctionAdditionValue > 0)
                {
                    AdditionalValue.text = "+" + CommonUtils.Num_CMD(data.FunctionAdditionValue);
                }
            }
        }

    }
}
