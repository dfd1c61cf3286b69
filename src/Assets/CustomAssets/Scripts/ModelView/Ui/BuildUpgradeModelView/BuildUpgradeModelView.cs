/*
 * Prepares the data for the build/upgrade window of one building. SetData stores the
 * BuildingUpgradeParams and runs RefreshData. RefreshData picks the mode: Build when BuildingUid
 * is 0 or less, Upgrade when it is positive, and Upgrading when that building's queue entry is not
 * finished. It then loads the current and next level rows from the GDS tables and rebuilds the
 * requirement, resource and reward lists, plus the gold needed for missing resources and for build
 * time. The Check methods only read those lists. While enabled, PlayerData and QueueManager static
 * events rerun RefreshData, and new building data can rewrite the params first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView
{
    /// <summary>
    ///     建筑升级(建造、升级)模型控件
    /// </summary>
    public class BuildUpgradeModelView : WindowModelViewBase
    {
        #region 升级类型

        /// <summary>
        ///     建筑升级类型
        /// </summary>
        public enum BuildingUpgradeType
        {
            /// <summary>
            ///     建造
            /// </summary>
            Build = 1,

            /// <summary>
            ///     升级
            /// </summary>
            Upgrade,

            ///升级中...
            Upgrading
        }

        #endregion

        #region BuildingUpgradeParams

        /// <summary>
        ///     建筑升级参数
        /// </summary>
        public class BuildingUpgradeParams
        {
            /// <summary>
            /// Positive means an existing building to upgrade; 0 or less means a new one is being
            /// built. Refresh fills it in once a building of the matching type appears.
            /// </summary>
            public long       BuildingUid; //建筑UID
            public int        RegionId;    //建筑所在区域id
            /// <summary>
            /// Row id in GdsBuildingData: the current level's row when upgrading, the row to build
            /// when building. The next level is looked up at this id plus one, and Refresh replaces
            /// the id when the building's level changes.
            /// </summary>
            public int        BuildingId;  //建筑id
            /// <summary>
            /// Only used by Refresh to recognise the newly built building while BuildingUid is
            /// still 0.
            /// </summary>
            public int        TypeId;      //建筑类型id
            /// <summary>
            /// Row id in GdsBuildingLimit whose front buildings become extra requirements; a
            /// missing row adds none.
            /// </summary>
            public int        LimitId;     //建筑限制表ID
        }

        #endregion

        #region item params

        //建造、升级要求条件数据
        public class UpgradeRequireItemData
        {
            /// <summary>
            /// Queue items report that no build queue is free; Building items report a front
            /// building and the level it must reach.
            /// </summary>
            public UpgradeRequrireType        Type;
            public string                     IconName;          //资源icon
            public int                        BuildingTypeId;    //要求建筑类型id
            public ResourceType               ResourceId;        //资源id
            public string                     ReqText;           //要求说明文字
            /// <summary>
            /// Queue items are always false. Building items are true when the player's highest
            /// level of that type reaches the required level.
            /// </summary>
            public bool                       Yes;               //是否满足条件
            /// <summary>
            /// Player building linked to this item: the building occupying the queue, or a building
            /// of the required type. It stays 0 when none is found.
            /// </summary>
            public long                       BuildingUid;   //建筑id
        }

        //建造、升级要求资源数据
        public class UpgradeResourceItemData
        {
            public string    IconName;      //资源icon
            public ResourceType   ResourceId;    //资源id
            /// <summary>
            /// Amount the next level needs, copied from BuildingNextLevelInfo.Resource at this
            /// item's index.
            /// </summary>
            public int       ResourceValue; //资源要求数量
            public string    ReqText;       //要求说明文字
            public bool      Yes;           //是否满足条件
            public int       BuildingId;    //建筑id(建造、升级)
        }

        //建造、升级奖励数据
        public class UpgradeRewardItemData
        {
            public RewardType                 RewardType; //奖励类型
            public string                     RewardText; //奖励说明文字
        }

        //建造、升级要求类型
        public enum UpgradeRequrireType
        {
            /// <summary>
            /// 建造队列
            /// </summary>
            Queue =1 ,
            /// <summary>
            /// 建筑
            /// </summary>
            Building
        }

        //建造、升级奖励类型
        public enum RewardType
        {
            /// <summary>
            /// 经验
            /// </summary>
            Exp = 1,
            /// <summary>
            /// 繁荣值
            /// </summary>
            Prosperity
        }

        #endregion

        #region item params

        //建造、升级要求技能解锁/兵种解锁数据

        public enum UnLockType
        {
            None = 0,
            Soldier = 1,
            Building
        }

        //建筑功能类型
        public enum UpgradeEffectType
        {
            Unlock =1,//解锁
            Function,//功能
        }
        public class BuildingEffectItemData
        {
            public UpgradeEffectType       EffectType;          //类型
            public UnLockType           UnLockType;        //解锁技能类型
            public int                        UnlockId;          //解锁物体id
            public string                     UnlockText;        //解锁物体说明文字
            public int                        FunctionId;        //功能id
            public int                        FunctionValue;     //功能值
            public int                        FunctionAdditionValue; //功能加成(加成数值)
        }

        #endregion

        #region 建造，升级 UI数据接口

        /// <summary>
        /// Throws while BuildingBasicInfo is still null, that is before a refresh has found a level
        /// row.
        /// </summary>
        public string BuildingName
        {
            get { return LangUtil.GetString(BuildingBasicInfo.Name); }
        }

        public List<UpgradeRequireItemData> RequireItemDatas
        {
            get { return _requireDataList; }
        }

        public List<UpgradeResourceItemData> ResourceItemDatas
        {
            get { return _resourceDataList; }
        }

        public List<UpgradeRewardItemData> RewardItemDatas
        {
            get { return _rewardDataList; }
        }

        public string NeedTimeText
        {
            // Needs BuildingNextLevelInfo, which is null when no row exists at BuildingId + 1.
            get { return Utility.FormatTimeFromSeconds(BuildingNextLevelInfo.BuildTime); }
        }

        public BuildingUpgradeParams UpgradeParams;

        /// <summary>
        /// Set only by RefreshData; Upgrading overrides both Build and Upgrade whenever an
        /// unfinished queue entry exists for BuildingUid.
        /// </summary>
        public BuildingUpgradeType UpgradeType;
        
        /// <summary>
        ///     建筑基础信息gds
        /// </summary>
        public BuildingList BuildingBasicInfo;

        /// <summary>
        ///     建筑当前等级信息gds
        /// </summary>
        public BuildingData BuildingCurLevelInfo;

        /// <summary>
        ///     建筑下一级等级信息gds
        /// </summary>
        public BuildingData BuildingNextLevelInfo;

        /// <summary>
        /// Gold to cover every resource shortfall, summed in SetRequireData; not recomputed while
        /// Upgrading.
        /// </summary>
        public int BuildingResCostGold
        {
            get { return _resCostGold; }
        }

        /// <summary>
        /// Gold for the build time, taken from exchange row 5. It keeps its last value if that row
        /// is missing or while Upgrading.
        /// </summary>
        public int BuildingTimeCostGold
        {
            get { return _timeCostGold; }
        }

        #endregion


        /// <summary>
        /// The param must be a BuildingUpgradeParams: any other type throws on the cast, and a null
        /// param makes RefreshData throw when it reads BuildingUid.
        /// </summary>
        public override void SetData(object param)
        {
            base.SetData(param);
            UpgradeParams = (BuildingUpgradeParams)param;
            RefreshData();
        }

        /// <summary>
        /// The order matters. The mode must be known before choosing which level rows to load, and
        /// the rows must be loaded before BuildingBasicInfo, the costs and the lists can be built.
        /// SafePostDataChangeEvent is called on every path.
        /// </summary>
        private void RefreshData()
        {
            //默认建造
            UpgradeType = BuildingUpgradeType.Build;
            if (UpgradeParams.BuildingUid > 0)
            {
                UpgradeType = BuildingUpgradeType.Upgrade;
            }

            // In Build mode the uid is 0, so this asks for the queue entry of uid 0.
            BuildingQueueInfo = NoObjSingleton<QueueManager>.Instance.GetQueueInfoByBuildingUid(UpgradeParams.BuildingUid);
            if (BuildingQueueInfo != null && BuildingQueueInfo.IsFinish()==false)
            {
                UpgradeType = BuildingUpgradeType.Upgrading;
            }

            if (UpgradeType == BuildingUpgradeType.Build)
            {
                BuildingCurLevelInfo = null;
                // Building has no current level; the params' BuildingId is itself the target row.
                BuildingNextLevelInfo = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>()
                    .GetItemById(UpgradeParams.BuildingId);
            }
            else if (UpgradeType == BuildingUpgradeType.Upgrade||UpgradeType==BuildingUpgradeType.Upgrading)
            {
                BuildingCurLevelInfo = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>()
                    .GetItemById(UpgradeParams.BuildingId);
                // The next level is the row at BuildingId + 1, e.g. current 1005 looks up 1006; a
                // missing row leaves it null.
                BuildingNextLevelInfo = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>()
                    .GetItemById(UpgradeParams.BuildingId + 1);
            }

            // With no next row, only BuildingBasicInfo is refreshed, from the current level; the
            // lists, costs and rewards keep their previous contents.
            if (BuildingNextLevelInfo == null)
            {
                if (BuildingCurLevelInfo != null)
                {
                    BuildingBasicInfo =
                        Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(
                            BuildingCurLevelInfo.TypeId);
                }
            }
            else
            {
                BuildingBasicInfo =
                    Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(
                        BuildingNextLevelInfo.TypeId);

                // While Upgrading, the time cost and the requirement and resource lists are not
                // rebuilt, so they keep their earlier contents.
                if (UpgradeType!=BuildingUpgradeType.Upgrading)
                {
                    //计算时间需要的金币
                    Exchange exchangeItem = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(5);
                    if (exchangeItem != null)
                    {
                        // Rounds up build time divided by the exchange rate, e.g. BuildTime 125
                        // with Exchange_ 60 gives about 2.08, so 3.
                        _timeCostGold = Mathf.CeilToInt(BuildingNextLevelInfo.BuildTime*1.0f/exchangeItem.Exchange_*1.0f);
                    }

                    SetRequireData();
                }

                SetRewardData();
            }

            SafePostDataChangeEvent();
        }

        #region data set and modify

        //通过建筑队列uid创建建筑升级条件item数据
        private UpgradeRequireItemData CreateRequireItemDataByQueueInfo(QueueInfo queueInfo)
        {
            // ItemId holds the busy building's uid as a string, and long.Parse throws if it is not
            // numeric. Any failed lookup below returns null, and the caller then drops the item.
            BuildingMsg buildingMsg = NoObjSingleton<PlayerData>.Instance.GetBuildDataByUid(long.Parse(queueInfo.ItemId));
            if (buildingMsg == null)
            {
                return null;
            }
            BuildingData buildingData = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(buildingMsg.BuildingId);
            if (buildingData == null)
            {
                return null;
            }
            BuildingList buildingList = Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(buildingData.TypeId);
            if (buildingList == null)
            {
                return null;
            }

            var itemData = new UpgradeRequireItemData();
            itemData.Type = UpgradeRequrireType.Queue;
            itemData.BuildingTypeId = buildingData.TypeId;
            itemData.BuildingUid = buildingMsg.Bid;
            itemData.IconName = "Prefabs/UI/CommonSprite/任务提示表";
            var buildingName = LangUtil.GetString(buildingList.Name);
            itemData.ReqText = LangUtil.GetString("UI_Build_Text_Upgrading",buildingName);
            itemData.Yes = false;
            return itemData;
        }

        private void SetRequireData()
        {
            // New list instances on each call, so a list obtained earlier from RequireItemDatas or
            // ResourceItemDatas stops reflecting later refreshes.
            _requireDataList = new List<UpgradeRequireItemData>();

            _resourceDataList = new List<UpgradeResourceItemData>();

            //检测建筑队列是否空闲
            if (!NoObjSingleton<QueueManager>.Instance.HasIdleBuildQueue())
            {
                // Only when no build queue is idle: the queue returned by GetFastestBusyQueueInfo
                // becomes an unmet Queue requirement.
                QueueInfo queueInfo = NoObjSingleton<QueueManager>.Instance.GetFastestBusyQueueInfo(QueueType.Build);
                UpgradeRequireItemData itemData = CreateRequireItemDataByQueueInfo(queueInfo);
                if (itemData != null)
                {
                    _requireDataList.Add(itemData);
                }
            }

            //检测是否满足前置建筑条件
            var beforeBuildingIdList = BuildingNextLevelInfo.FrontBuildingId;
            // Each front-building row id adds one item. It is met when the player's highest level
            // of that type is at least the row's Level, e.g. needing 5 with a highest of 4 is
            // unmet.
            foreach (var beforeBuilingId in beforeBuildingIdList)
            {
               var before= Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(beforeBuilingId);
               var beforeBuildingList = NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(before.TypeId);

                var reqItemData = new UpgradeRequireItemData();
                reqItemData.Type = UpgradeRequrireType.Building;
                reqItemData.BuildingTypeId = before.TypeId;
                var buildingListInfo = Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(before.TypeId);
                reqItemData.IconName = string.Format("Prefabs/UI/Features/BuildAreaInfo/Sprites/{0}", buildingListInfo.Icon);
                var buildingName =LangUtil.GetString(buildingListInfo.Name);
                reqItemData.ReqText = LangUtil.GetString("UI_Build_Text_Buildlvrequire",buildingName, before.Level.ToString());
                var maxBuilding =
                    NoObjSingleton<PlayerData>.Instance.GetMaxLevelBuildingFromTypeId(before.TypeId);
                // Links the item to the player's highest-level building of that type, when one
                // exists.
                if (maxBuilding != null)
                {
                    reqItemData.BuildingUid = maxBuilding.Bid;
                }
                reqItemData.Yes = beforeBuildingList >= before.Level;

                _requireDataList.Add(reqItemData);
            }

            //检测建筑限制条件
            var buildingLimit = Singleton<GdsManager>.Instance.GetGds<GdsBuildingLimit>().GetItemById(UpgradeParams.LimitId);
            if (buildingLimit != null)
            {
                // Same checks for the limit row's front buildings, but rows that don't resolve are
                // skipped.
                foreach (var beforeBuilingId in buildingLimit.FrontBuildingId)
                {
                    var before = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(beforeBuilingId);
                    if (before != null)
                    {
                        var beforeBuilding =
                            Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(before.TypeId);
                        var beforeBuildingList = NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(before.TypeId);

                        var reqItemData = new UpgradeRequireItemData();
                        reqItemData.Type = UpgradeRequrireType.Building;
                        reqItemData.BuildingTypeId = before.TypeId;
                        var buildingListInfo =
                            Singleton<GdsManager>.Instance.GetGds<GdsBuildingList>().GetItemById(before.TypeId);
                        reqItemData.IconName = string.Format("Prefabs/UI/Features/BuildAreaInfo/Sprites/{0}",
                            buildingListInfo.Icon);
                        var buildingName =LangUtil.GetString(buildingListInfo.Name);
                        reqItemData.ReqText = LangUtil.GetString("UI_Build_Text_Buildlvrequire",buildingName, before.Level.ToString());

                        BuildingMsg beforeParam = null;
                        var levelParam = NoObjSingleton<PlayerData>.Instance.GetBuildingsByTypeId(before.TypeId);
                        // Takes the first player building of the type whose BuildingId equals the
                        // front row id exactly, so a building at another level leaves BuildingUid
                        // at 0.
                        foreach (var param in levelParam)
                        {
                            if (param.BuildingId == beforeBuilingId)
                            {
                                beforeParam = param;
                                break;
                            }
                        }
                        if (beforeParam != null)
                        {
                            reqItemData.BuildingUid =  beforeParam.Bid;
                        }
                        
                        reqItemData.Yes = beforeBuildingList >= before.Level;

                        _requireDataList.Add(reqItemData);
                    }
                }
            }


            //资源消耗
            _resCostGold = 0;
            // _resCostGold was just reset, so the sum covers only this pass. Index i maps to
            // ResourceType i + 1 and to exchange row i + 1. Each shortfall adds its rounded-up
            // gold, e.g. needing 500 with 320 on hand at rate 100 gives 180 / 100 = 1.8, so 2.
            for (var i = 0; i < BuildingNextLevelInfo.Resource.Count; i++)
            {
                var itemData = new UpgradeResourceItemData();
                itemData.ResourceId =(ResourceType)( i+1);
                itemData.IconName = CODUtil.GetResIconByType(itemData.ResourceId);
                var curResNum = NoObjSingleton<PlayerData>.Instance.GetResourceByResourceType(itemData.ResourceId);
                itemData.Yes = curResNum >= BuildingNextLevelInfo.Resource[i];
                if (!itemData.Yes)
                {
                    var costDiff = BuildingNextLevelInfo.Resource[i] - curResNum;
                    Exchange exchangeItem = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(i + 1);
                    if (exchangeItem != null)
                    {
                        _resCostGold += Mathf.CeilToInt(costDiff * 1.0f / exchangeItem.Exchange_ * 1.0f);
                    }
                }
                itemData.ResourceValue = BuildingNextLevelInfo.Resource[i];
                itemData.ReqText =BuildingNextLevelInfo.Resource[i].Num_CMD();
                itemData.BuildingId = UpgradeParams.BuildingId;

                _resourceDataList.Add(itemData);
            }
        }

        //奖励数据
        private void SetRewardData()
        {
            // Rebuilt on every refresh that has a next level, including while Upgrading; zero or
            // negative values add no entry.
            _rewardDataList = new List<UpgradeRewardItemData>();
            if (BuildingNextLevelInfo.RewardExp > 0)
            {
                var rewardItemData = new UpgradeRewardItemData();
                rewardItemData.RewardType = RewardType.Exp;
                rewardItemData.RewardText =LangUtil.GetString("UI_Common_Lordexp") + " + " + BuildingNextLevelInfo.RewardExp.Num_CMD();
                _rewardDataList.Add(rewardItemData);
            }
            if (BuildingNextLevelInfo.Prosperity > 0)
            {
                var rewardItemData = new UpgradeRewardItemData();
                rewardItemData.RewardType = RewardType.Prosperity;
                rewardItemData.RewardText = LangUtil.GetString("UI_Common_Prosperity") + " + " + BuildingNextLevelInfo.Prosperity.Num_CMD();
                _rewardDataList.Add(rewardItemData);
            }
        }

        #endregion

        #region Check升级条件

        //检查所有条件,包含建造中的队列检测
        public bool CheckAllCondition()
        {
            // True only when every requirement, queue included, and every resource is met; empty
            // lists count as met.
            return RequireItemDatas.All((requireItemDatas) => requireItemDatas.Yes) &&
                   ResourceItemDatas.All((resourceItemData) => resourceItemData.Yes);
        }

        //检查不包含建筑中的等待队列 用于提示是否加速
        public bool CheckNormalCondition()
        {
            // Requirements only; resource shortfalls are ignored.
            return RequireItemDatas.All((requireItemDatas) => requireItemDatas.Yes);
        }

        //检查是否满足立马建造条件 所有前置建造满足条件
        public bool CheckImmediatelyBuilding()
        {
            // Ignores Queue items, so a busy queue does not block this; only the front buildings
            // must be met.
            return RequireItemDatas.All((requireItemData) => requireItemData.Type != UpgradeRequrireType.Building || requireItemData.Yes);
        }

        //检查是否满足有队列空闲，不考虑资源
        public bool CheckQueueIdle()
        {
            // Ignores Building items; true when no unmet Queue item exists.
            return RequireItemDatas.All((requireItemData) => requireItemData.Type != UpgradeRequrireType.Queue || requireItemData.Yes);
        }

        #endregion

        #region private data

        /// <summary>
        /// The lists start empty so the getters and Check methods have lists before the first
        /// refresh; SetRequireData and SetRewardData replace them.
        /// </summary>
        private List<UpgradeRequireItemData> _requireDataList = new List<UpgradeRequireItemData>();
        private List<UpgradeResourceItemData> _resourceDataList = new List<UpgradeResourceItemData>();
        private List<UpgradeRewardItemData> _rewardDataList = new List<UpgradeRewardItemData>();
        //升级建筑队列
        public QueueInfo BuildingQueueInfo;

        //资源消耗的钻石
        private int _resCostGold;

        //建筑队列需要消耗的钻石
        private int _timeCostGold;

        #endregion

        protected override void OnEnable()
        {
            // The events are static, so each subscription needs its matching removal in OnDisable,
            // or a disabled view would still be called.
            PlayerData.ResourceUpdate += RefreshData;
            PlayerData.BuildingDataUpdateAction += Refresh;
            QueueManager.OnQueueInfoChanged += RefreshData;

            // Refreshes on re-enable only once SetData has supplied params.
            if (UpgradeParams != null)
            {
                RefreshData();
            }
        }

        protected virtual void OnDisable()
        {
            PlayerData.ResourceUpdate -= RefreshData;
            PlayerData.BuildingDataUpdateAction -= Refresh;
            QueueManager.OnQueueInfoChanged -= RefreshData;
        }

        private void Refresh(BuildingMsg buildingMsg)
        {
            // In build mode, a building whose level row has the params' TypeId is adopted as this
            // building, so RefreshData no longer picks Build.
            if (UpgradeParams.BuildingUid == 0)
            {
                var curTypeId =  Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(buildingMsg.BuildingId);
                if (curTypeId.TypeId == UpgradeParams.TypeId)
                {
                    UpgradeParams.BuildingUid = buildingMsg.Bid;
                }
            }
            // Follows the building's new level row so the next-level lookup moves with it.
            if (UpgradeParams.BuildingUid == buildingMsg.Bid)
            {
                UpgradeParams.BuildingId =buildingMsg.BuildingId;
            }
            RefreshData();
        }
    }
}
