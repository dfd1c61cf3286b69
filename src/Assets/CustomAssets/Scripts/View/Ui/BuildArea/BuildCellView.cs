/*
 * Renders one building slot in the build area and routes its clicks. SetCellInfo must be called
 * first: it stores the region, type, limit id and server building message and resets every widget.
 * It then shows either an existing building's level, build-queue progress and upgrade marker, or
 * an empty slot's build marker and lock state, with unmet prerequisites listed in TipsText. While
 * enabled, the cell subscribes to ClientTimer.SecondUpdate, which each second recomputes
 * uncollected resources and queue progress from those stored fields. Clicks either collect
 * resources through PlayerData or open the upgrade window with parameters built from the stored
 * ids.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;
using Common = Assets.CustomAssets.Scripts.Foundation.Common;
using Utils = Assets.CustomAssets.Scripts.Foundation.Common.Utility;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildArea
{
    public class BuildCellView : MonoBehaviour
    {
        [SerializeField] protected Image IconImage;
        [SerializeField] protected Text NameText;
        [SerializeField] protected Text LevelText;
        [SerializeField] protected Image ArrowImage;
        [SerializeField] protected Text NextLevelText;
        [SerializeField] protected Text TipsText;
        [SerializeField] protected GameObject QueueGameObject;
        [SerializeField] protected Slider QueueSlider;
        [SerializeField] protected Text TimeText;
        [SerializeField] protected Image LockImage;
        [SerializeField] protected GameObject UpgradeGameObject;
        [SerializeField] protected Image UpgradeImage;
        [SerializeField] protected Text UpgradeText;
        [SerializeField] protected Button CellButton;
        [SerializeField] protected Button CollectResourceButton;
        [SerializeField] protected Slider ResourceSlider;
        [SerializeField] protected Image ResourceImage;
        [SerializeField] protected GuideSetBtn Guidebtn;


        /// <summary>
        /// Context saved by SetCellInfo. _buildingMsg is null for an empty slot, and both
        /// OnCellClick and SetCellInfo treat that as nothing built yet.
        /// </summary>
        private int _regionId;
        private int _typeId;
        private int _limitId;
        private BuildingMsg _buildingMsg;
        /// <summary>
        /// Non-null only while a queue entry was running when SetCellInfo ran; SecondUpdate polls
        /// the queue manager only while it stays non-null.
        /// </summary>
        private QueueInfo _queueInfo;


        protected void OnEnable()
        {
            // Listeners are added on enable and removed on disable in matching pairs, so
            // re-enabling a cell never stacks duplicate handlers and a disabled cell gets no timer
            // ticks.
            CellButton.onClick.AddListener(OnCellClick);
            CollectResourceButton.onClick.AddListener(OnCollectResourceClick);
            ClientTimer.SecondUpdate += SecondUpdate;
        }

        protected void OnDisable()
        {
            CellButton.onClick.RemoveListener(OnCellClick);
            CollectResourceButton.onClick.RemoveListener(OnCollectResourceClick);
            ClientTimer.SecondUpdate -= SecondUpdate;
        }

        private void UpdateResource()
        {
            // Each iteration writes the same button, icon and slider, so when several resource
            // entries exist the last one decides what is shown.
            foreach (var res in _buildingMsg.BuildingResource)
            {
                // Elapsed whole seconds since the snapshot: the difference between server time and
                // Timestamp is divided by 1000, so 1,800,000 gives 1800.
                int t = (int)(Utils.GetServerTime() - _buildingMsg.Timestamp)/1000;
                // Integer accrual at the hourly rate: 1800 s at 600 per hour gives 1800 * 600 /
                // 3600 = 300.
                var resTime = t * res.ValuePerHour/3600;
                var allValue = res.ResourceValue + resTime;
                // The collect button appears only once the stored plus accrued amount reaches 3%
                // of the maximum, e.g. 30 for a maximum of 1000.
                if (allValue >= res.ResourceValueMax*0.03)
                {
                    CollectResourceButton.gameObject.SetActive(true);
                    ResourceImage.sprite = Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(res.ResourceType));
                    // The float multiplications avoid integer division, so 300 of 1000 gives 0.3.
                    ResourceSlider.value = allValue*1f/res.ResourceValueMax*1f;
                }
                else
                {
                    CollectResourceButton.gameObject.SetActive(false);
                }
            }
        }

        private void SecondUpdate()
        {
            // Resources are recomputed each tick from the stored snapshot rather than accumulated,
            // so a skipped tick causes no drift.
            if (_buildingMsg != null && _buildingMsg.BuildingResource.Count > 0)
            {
                UpdateResource();
            }
            // Queue polling runs only if a queue entry was active when SetCellInfo ran.
            if (_queueInfo != null && _buildingMsg != null)
            {
                // Refetched by building uid each tick so the display follows the queue manager's
                // current entry; a missing entry is handled like a finished one.
                _queueInfo = Common.NoObjSingleton<QueueManager>.Instance.GetQueueInfoByBuildingUid(_buildingMsg.Bid);
                if (_queueInfo == null || _queueInfo.IsFinish())
                {
                    QueueGameObject.SetActive(false);
                    // When the queue ends, the level label is rebuilt from the GDS entry for the
                    // current BuildingId.
                    BuildingData data = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(_buildingMsg.BuildingId);
                    LevelText.text = LangUtil.GetString("UI_Common_Lv")  + data.Level;
                    BuildingData nextdata = Common.NoObjSingleton<PlayerData>.Instance.GetItemByTypeIdAndLevel(_typeId,data.Level+1);
                    if (nextdata != null)
                    {
                        NextLevelText.text = string.Empty;
                        ArrowImage.gameObject.SetActive(false);
                    }
                    // Clearing the field stops queue polling for this cell until SetCellInfo runs
                    // again.
                    _queueInfo = null;
                }
                else
                {
                    // Remaining whole seconds until FinishTime.
                    int leftsecond = (int)(_queueInfo.FinishTime - Utils.GetServerTime())/1000;
                    TimeText.text = CommonUtils.SecondToString(leftsecond);
                    // Completed fraction in milliseconds: TotalTime 60000 with 15 s left gives
                    // (60000 - 15000) / 60000 = 0.75.
                    float progress = (_queueInfo.TotalTime-leftsecond*1000f)/_queueInfo.TotalTime;
                    QueueSlider.value = progress;
                }
            }
        }

        private void OnCollectResourceClick()
        {
            // The button is hidden at once. SecondUpdate recomputes the amount from _buildingMsg
            // and may show the button again.
            CollectResourceButton.gameObject.SetActive(false);
            ViewUtil.CheckDepotFull(_buildingMsg.Bid);
            Common.NoObjSingleton<PlayerData>.Instance.CollectBuildingResource(_buildingMsg.Bid);
        }

        private void OnCellClick()
        {
            // The lock state is read from LockImage, which only the empty-slot branch of
            // SetCellInfo ever shows.
            if (LockImage.gameObject.activeSelf)
            {
                MessageBoxManager.ShowFloatTip(LangUtil.GetString("UI_Warning_Text_BuildLocked"));
                return;
            }
            BuildUpgradeModelView.BuildingUpgradeParams param = new BuildUpgradeModelView.BuildingUpgradeParams();
            param.TypeId = _typeId;
            param.RegionId = _regionId;
            param.LimitId = _limitId;
            if (_buildingMsg != null)
            {
                param.BuildingId = _buildingMsg.BuildingId;
                param.BuildingUid = _buildingMsg.Bid;
            }
            else
            {
                // An empty slot has no server message, so the window gets the type's level-1 data
                // id and no building uid.
                BuildingData data = Common.NoObjSingleton<PlayerData>.Instance.GetItemByTypeIdAndLevel(_typeId, 1);
                param.BuildingId = data.Id;
            }
            CODWindowManager.Instance.Open(UiViewEnum.BuildUpgradeView, param,WindowLayer.Screen,WindowAni.DefaultOpen);
        }


        /// <summary>
        /// Shows the upgrade marker with its arrow sprite resized to the sprite's native size.
        /// </summary>
        private void ShowUpgrade()
        {
            UpgradeGameObject.SetActive(true);
            UpgradeImage.sprite = Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Features/BuildAreaInfo/Sprites/可升级箭头");
            UpgradeImage.SetNativeSize();
            UpgradeText.text = LangUtil.GetString("UI_Build_Text_Upgrade");
        }

        /// <summary>
        /// Must run before the cell is shown or clicked, because every other method reads the
        /// fields stored here. buildingMsg is null for a slot with nothing built yet.
        /// </summary>
        public void SetCellInfo(int regionId, int typeId,BuildingMsg buildingMsg,int limitId)
        {
            _regionId = regionId;
            _typeId = typeId;
            _buildingMsg = buildingMsg;
            _limitId = limitId;
            BuildingList buildingElement = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(typeId);
            NameText.text = LangUtil.GetString(buildingElement.Name);
            Guidebtn.SetName("BuildRect_"+ buildingElement.Id);
            Sprite buildingSprite = Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Features/BuildAreaInfo/Sprites/" + buildingElement.Icon);
            // The material is cleared, every indicator hidden and every text emptied first, so a
            // reused cell carries nothing over from an earlier setup.
            IconImage.material = null;
            if (buildingSprite != null)
            {
                IconImage.sprite = buildingSprite;
            }
            QueueGameObject.SetActive(false);
            UpgradeGameObject.SetActive(false);
            CollectResourceButton.gameObject.SetActive(false);
            LockImage.gameObject.SetActive(false);
            bool isLock = false;
            TipsText.text = string.Empty;
            ArrowImage.gameObject.SetActive(false);
            LevelText.text = string.Empty;
            NextLevelText.text = string.Empty;
            // Prerequisites come from the next level: level 1 of the type for an empty slot,
            // otherwise the GDS entry whose id is BuildingId + 1.
            BuildingData tmpData = Common.NoObjSingleton<PlayerData>.Instance.GetItemByTypeIdAndLevel(typeId, 1);
            if (buildingMsg != null)
            {
                tmpData = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(buildingMsg.BuildingId+1);
            }
            // Each prerequisite whose type's highest owned level is below the required level
            // appends a requirement line to TipsText and marks the cell locked.
            if (tmpData != null && tmpData.FrontBuildingId.Count > 0)
            {
                foreach (var fid in tmpData.FrontBuildingId)
                {
                    BuildingData preData = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(fid);
                    if (preData != null)
                    {
                        int realLevel = Common.NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(preData.TypeId);
                        if (realLevel < preData.Level)
                        {
                            BuildingList buildingList = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(preData.TypeId);
                            TipsText.text += LangUtil.GetString("UI_Build_Text_Requirement",LangUtil.GetString(buildingList.Name),preData.Level.ToString());
                            isLock = true;
                        }
                    }
                }
            }
            if (buildingMsg != null)
            {
                BuildingData buildingData = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(buildingMsg.BuildingId);
                _queueInfo = Common.NoObjSingleton<QueueManager>.Instance.GetQueueInfoByBuildingUid(buildingMsg.Bid);
                // An unfinished queue entry shows the timer and progress. Level 0 is labelled Lv 1
                // with no arrow; any other level shows the current level, an arrow and the current
                // level + 1.
                if (_queueInfo != null && !_queueInfo.IsFinish())
                {
                    QueueGameObject.gameObject.SetActive(true);
                    int leftsecond = (int)(_queueInfo.FinishTime - Utils.GetServerTime())/1000;
                    TimeText.text = CommonUtils.SecondToString(leftsecond);
                    float progress = (_queueInfo.TotalTime - leftsecond*1000f)/_queueInfo.TotalTime;
                    QueueSlider.value = progress;
                    if (buildingData.Level == 0)
                    {
                        ArrowImage.gameObject.SetActive(false);
                        NextLevelText.text = string.Empty;
                        LevelText.text = LangUtil.GetString("UI_Common_Lv")  + 1;
                    }
                    else
                    {
                        ArrowImage.gameObject.SetActive(true);
                        NextLevelText.text = (buildingData.Level+1).ToString();
                        LevelText.text = LangUtil.GetString("UI_Common_Lv")  +  buildingData.Level;
                    }
                }
                else
                {
                    // The upgrade marker needs a next-level entry and no unmet prerequisite. For a
                    // built slot, unmet prerequisites never turn on LockImage.
                    if (tmpData !=null && !isLock)
                    {
                        ShowUpgrade();
                    }
                    TipsText.gameObject.SetActive(true);
                    LevelText.text = LangUtil.GetString("UI_Common_Lv")  +  buildingData.Level;
                }
                // Resources are shown at once instead of waiting for the first SecondUpdate tick.
                if (buildingMsg.BuildingResource.Count > 0)
                {
                    UpdateResource();
                }
            }
            else
            {
                // An empty slot checks the prerequisites of its limit entry instead; an unknown
                // limitId adds none.
                BuildingLimit limitElement = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingLimit>().GetItemById(limitId);
                if (limitElement != null)
                {
                    foreach (var fid in limitElement.FrontBuildingId)
                    {
                        BuildingData preData = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(fid);
                        if (preData != null)
                        {
                            int realLevel = Common.NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(preData.TypeId);
                            if ( realLevel < preData.Level)
                            {
                                BuildingList buildingList = Common.Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(preData.TypeId);
                                TipsText.text += LangUtil.GetString("UI_Build_Text_Requirement",LangUtil.GetString(buildingList.Name), preData.Level.ToString());
                                isLock = true;
                            }
                        }
                    }
                }
                // With nothing missing, the build marker is shown. Otherwise the lock image and
                // the collected requirement tips are shown, and OnCellClick relies on that lock
                // image.
                if (!isLock)
                {
                    UpgradeGameObject.SetActive(true);
                    UpgradeImage.sprite = Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Features/BuildAreaInfo/Sprites/可建造箭头");
                    UpgradeText.text = LangUtil.GetString("UI_Build_Text_Build");
                }
                LockImage.gameObject.SetActive(isLock);
                TipsText.gameObject.SetActive(isLock);
            }
        }
    }
}
