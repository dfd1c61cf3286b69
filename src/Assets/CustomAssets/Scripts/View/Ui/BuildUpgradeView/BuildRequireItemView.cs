/*
 * Shows a single upgrade requirement as an icon and text, with an action button that appears only
 * while the requirement is unmet. SetData takes the requirement from the upgrade model view. For a
 * queue requirement, SetData also looks up the blocking queue, and Update then appends a live
 * countdown to the text. Clicking the button opens the diamond dialog to finish that queue, or,
 * for a building requirement, opens the upgrade view of the required building.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui.UseDiamondModelView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView
{
    public class BuildRequireItemView : MonoBehaviour
    {
        [SerializeField]
        protected Image Icon;

        [SerializeField]
        protected Text ReqText;

        [SerializeField]
        protected Button ActionBtn;
        
        /// <summary>
        /// SetData must run before the first Update, because Update reads the requirement type from
        /// this field.
        /// </summary>
        private BuildUpgradeModelView.UpgradeRequireItemData _data;
        /// <summary>
        /// Filled only for Queue requirements; Update and the click handler read it only in that
        /// case.
        /// </summary>
        private QueueInfo _queueInfo;

        public void SetData(BuildUpgradeModelView.UpgradeRequireItemData data)
        {
            _data = data;

            Icon.sprite = global::Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(data.IconName);
            ReqText.text = data.ReqText;
            if (!data.Yes)
            {
                // Red marks an unmet requirement; the button below is shown in the same case.
                ReqText.color = Color.red;
            }
            ActionBtn.gameObject.SetActive(!data.Yes);

            if (data.Type == BuildUpgradeModelView.UpgradeRequrireType.Queue)
            {
                _queueInfo = NoObjSingleton<QueueManager>.Instance.GetQueueInfoByBuildingUid(data.BuildingUid);
                Icon.SetNativeSize();
            }
        }

        protected void Update()
        {
            if (_data.Type == BuildUpgradeModelView.UpgradeRequrireType.Queue)
            {
                // Remaining milliseconds are truncated to whole seconds, and the value is clamped
                // at 0 so an expired queue shows zero rather than a negative time.
                int currentTime = (int) (_queueInfo.FinishTime - Utility.GetServerTime())/1000;
                if (currentTime < 0)
                {
                    currentTime = 0;
                }
                ReqText.text = _data.ReqText + Utility.FormatTimeFromSeconds(currentTime);
            }
        }

        protected void OnEnable()
        {
            ActionBtn.onClick.AddListener(OnActionBtnClick);
        }

        protected void OnDisable()
        {
            ActionBtn.onClick.RemoveListener(OnActionBtnClick);
        }

        private void OnActionBtnClick()
        {
            // Unlike the queue row's speed-up, this path has no free threshold, so even short
            // remainders open the diamond dialog.
            if (_data.Type == BuildUpgradeModelView.UpgradeRequrireType.Queue)
            {
                int needDiamond = 0;
                Exchange exchange = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(5);
                int time = (int)(_queueInfo.FinishTime - Utility.GetServerTime()) / 1000;
                if (exchange != null)
                {
                    // The cost is ceil(seconds / rate of exchange entry 5); for example, 301 s at
                    // a rate of 60 gives 6. The cost is 0 if the entry is absent.
                    needDiamond = Mathf.CeilToInt(time * 1f / exchange.Exchange_ * 1f);
                }

                UseDiamondModelView.UseDiamondParam requestParam = new UseDiamondModelView.UseDiamondParam();
                if (NoObjSingleton<PlayerData>.Instance.RechargeCurrency < needDiamond)
                {
                    requestParam.ContentText = LangUtil.GetString("UI_Warning_Text_ShortofHC");
                    requestParam.YesText = LangUtil.GetString("UI_Common_Confrim");
                }
                else
                {
                    requestParam.ContentText = LangUtil.GetString("UI_Message_Text_Hcbuyqueue");
                    requestParam.YesAction = InstantBuild;
                    requestParam.EndTime = _queueInfo.FinishTime;
                    requestParam.YesText = LangUtil.GetString("UI_Button_Speedup");
                }
                requestParam.Diamond = needDiamond;

                CODWindowManager.Instance.Open(UiViewEnum.UseDiamondView, requestParam, WindowLayer.Popup, WindowAni.DefaultOpen);
            }
            else if (_data.Type == BuildUpgradeModelView.UpgradeRequrireType.Building)
            {
                BuildUpgradeModelView.BuildingUpgradeParams param = new BuildUpgradeModelView.BuildingUpgradeParams();
                param.TypeId = _data.BuildingTypeId;
                param.RegionId = NoObjSingleton<PlayerData>.Instance.GetRegionIdByType(_data.BuildingTypeId);
                param.LimitId = 0;
                // A non-zero uid means the required building already exists, so its current
                // building id is used; otherwise the level-1 data for that type is shown as a new
                // build.
                if (_data.BuildingUid != 0)
                {
                    var buildingMsg = NoObjSingleton<PlayerData>.Instance.GetBuildDataByUid(_data.BuildingUid);
                    param.BuildingId = buildingMsg.BuildingId;
                    param.BuildingUid = _data.BuildingUid;
                }
                else
                {
                    var buildData = NoObjSingleton<PlayerData>.Instance.GetItemByTypeIdAndLevel(_data.BuildingTypeId, 1);
                    param.BuildingId = buildData.Id;
                }

                CODWindowManager.Instance.Open(UiViewEnum.BuildUpgradeView, param, WindowLayer.Screen, WindowAni.DefaultOpen);
            }
        }

        /// <summary>
        /// Confirm handler of the diamond dialog: it maps the queue's ItemId to the building and
        /// its region and asks PlayerData to complete it at once.
        /// </summary>
        private void InstantBuild()
        {
            long uid = long.Parse(_queueInfo.ItemId);
            var buildingMsg = NoObjSingleton<PlayerData>.Instance.GetBuildDataByUid(uid);
            BuildingData buildData = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(buildingMsg.BuildingId);
            int regionId = NoObjSingleton<PlayerData>.Instance.GetRegionIdByType(buildData.TypeId);
            NoObjSingleton<PlayerData>.Instance.InstantBuilding(regionId, buildingMsg.BuildingId, uid);
        }
    }
}
