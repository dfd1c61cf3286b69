/*
 * Keeps the client's in-memory copy of the player's state (profile, resources, buildings, heroes,
 * items, troops, hospital, stage progress, resource fields and saved formations) and reports
 * changes to the UI through static events. Init subscribes to two one-shot loading events. When
 * the player-info event fires, InitByPlayerInfo seeds the collections, registers server-push
 * handlers on the PomeloClient and starts a polling coroutine. Each push handler parses its byte
 * payload, merges it into the stored collections and posts the matching event through
 * Utility.SafePostEvent. Request methods send building and troop commands and merge the replies
 * the same way, while query methods join the stored data with Gds configuration tables.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.NetHelper;
using Assets.CustomAssets.Scripts.Model.World;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf.Collections;
using System.Collections;
using System.Collections.Generic;
using UFramework;
using UnityEngine;
using Region = UFramework.Region;
using TileCoordinate = Com.Albetro.Cod.Protocol.TileCoordinate;
namespace Assets.CustomAssets.Scripts.Model.Player
{
    /// <summary>
    /// Used as NoObjSingleton&lt;PlayerData&gt;.Instance. Init must run before the loading events
    /// fire, because its subscriptions are the only path by which the data and the formations get
    /// filled.
    /// </summary>
    public class PlayerData : NoObjSingleton<PlayerData>
    {
        /// <summary>
        /// The events are static, so subscribers are not tied to an instance. Each is raised
        /// through Utility.SafePostEvent after the data it names has been merged, so handlers can
        /// read the new state from the singleton.
        /// </summary>
        public static System.Action PlayerInfoUpdate;
        public static System.Action ItemUpdate;
        public static System.Action ResourceUpdate;
        public static System.Action ArmsUpdate;
        public static System.Action ArmsQueueUpdate;
        public static System.Action HospitalUpdate;
        public static System.Action HospitalQueueUpdate;
        public static System.Action GuideUpdate;
        /// <summary>
        /// PveDataUpdate works as an input: other code raises it with a stage result, and
        /// OnPveDataUpdate, subscribed in InitByPlayerInfo, merges that result. PveDataUpdateAction
        /// is the output and carries the whole stage list.
        /// </summary>
        public static System.Action<ResPveEnd> PveDataUpdate;
        public static System.Action<RepeatedField<ProtoPve>> PveDataUpdateAction;
        public static System.Action<BuildingMsg> BuildingDataUpdateAction;
        public static System.Action ResFieldListUpdate;
        /// <summary>
        /// Tutorial step id, set only by OnGuideUpdate. It stays 0 until the first guide push.
        /// </summary>
        public int GuideId = 0;
        /// <summary>
        /// Full player-info response. It is null until InitByPlayerInfo runs, which is why most
        /// getters below fall back to defaults.
        /// </summary>
        private ResPlayerInfo _playerinfo;
        /// <summary>
        /// Saved formations from the loading step. GetFormationByIdAndType and SaveFormation read
        /// it directly, so InitGetFormation must have run before either is called.
        /// </summary>
        private ResFormationInfo _playerSaveFormation;
 

        /// <summary>
        /// Seconds to wait between polling rounds in SendArmsTimeEventRepeatByTime.
        /// </summary>
        private int RepeatArmsEventTime = 5;
        /// <summary>
        /// Unlike the getters below, this one has no fallback and needs both _playerinfo and its
        /// Data to be set.
        /// </summary>
        public long Id
        {
            get
            {
                return _playerinfo.Data.PlayerId;
            }
        }

        /// <summary>
        /// Returns 0 until player info has arrived. The other profile getters follow the same
        /// pattern with their own defaults.
        /// </summary>
        public int VipLevel
        {
            get
            {
                if (_playerinfo != null && _playerinfo.Data != null)
                {
                    return _playerinfo.Data.VipLevel;
                }
                return 0;
            }
        }

        public int RankLevel
        {
            get
            {
                if (_playerinfo != null && _playerinfo.Data != null)
                {
                    return _playerinfo.Data.RankLevel;
                }
                return 0;
            }
        }

        /// <summary>
        /// Falls back to a placeholder name while no player info is loaded.
        /// </summary>
        public string Name
        {
            get
            {
                if (_playerinfo != null && _playerinfo.Data != null)
                {
                    return _playerinfo.Data.NickName;
                }
                return "testuser";
            }
        }

        /// <summary>
        /// Defaults to level 1 before load, which also makes PointMax look up the level-1 row.
        /// </summary>
        public int CurrentLevel
        {
            get
            {
                if (_playerinfo != null && _playerinfo.Data != null)
                {
                    return _playerinfo.Data.Level;
                }
                return 1;
            }
        }

        public string Icon
        {
            get
            {
                if (_playerinfo != null && _playerinfo.Data != null)
                {
                    return _playerinfo.Data.Icon;
                }
                return "default";
            }
        }

        /// <summary>
        /// These resource getters all go through GetResourceByResourceType. Each yields 0 both
        /// before load and when the server sent no entry of that type.
        /// </summary>
        public int CurrentExp
        {
            get
            {
                return GetResourceByResourceType(ResourceType.Exp);
            }
        }
        public int Can
        {
            get
            {
                return GetResourceByResourceType(ResourceType.Can);
            }
        }
        public int CanMax
        {
            get
            {
                return GetResourceByResourceType(ResourceType.CanMax);
            }
        }
        public int Steel
        {
            get
            {
                return GetResourceByResourceType(ResourceType.Steel);
            }
        }
        public int SteelMax
        {
            get
            {
                return GetResourceByResourceType(ResourceType.SteelMax);
            }
        }
        public int Oil
        {
            get
            {
                return GetResourceByResourceType(ResourceType.Oil);
            }
        }
        public int OilMax
        {
            get
            {
                return GetResourceByResourceType(ResourceType.OilMax);
            }
        }
        public int Population
        {
            get
            {
                return GetResourceByResourceType(ResourceType.Population);
            }
        }
        public int PopulationMax
        {
            get
            {
                return GetResourceByResourceType(ResourceType.PopulationMax);
            }
        }
        public int Point
        {
            get
            {
                return GetResourceByResourceType(ResourceType.Point);
            }
        }
        public int PointMax
        {
            get
            {
                // Unlike the other maxima, this comes from the player-level config table for
                // CurrentLevel, not from the resource list. By contrast,
                // GetMaxResourceByResouceType(Point) reads the PointMax resource entry. The table
                // needs a row for every level the player can reach.
                PlayerLevelData playerLevelData = Singleton<GdsManager>.Instance.GetGds<GdsPlayerLevelData>().GetItemById(CurrentLevel);
                return playerLevelData.Energy;
            }
        }

        public int GameCurrency
        {
            get
            {
                return GetResourceByResourceType(ResourceType.GameCurrency);
            }
        }

        /// <summary>
        /// 付费货币
        /// </summary>
        public int RechargeCurrency
        {
            get
            {
                return GetResourceByResourceType(ResourceType.RechargeCurrency);
            }
        }
        
        /// <summary>
        /// After InitByPlayerInfo, PveData, HeroData, ItemData and BuildData refer to the same
        /// RepeatedField objects held in _playerinfo. In-place edits made through these properties
        /// therefore also change the stored response.
        /// </summary>
        public RepeatedField<ProtoPve> PveData { get; private set; }
        public RepeatedField<ProtoHero> HeroData { get; private set; }
        public RepeatedField<ProtoItem> ItemData { get; private set; }
        public RepeatedField<BuildingMsg> BuildData { get; private set; }
        /// <summary>
        /// ArmsData and the queue and hospital lists start out null. Each PushArms or
        /// PushHospitalArms replaces them wholesale, so readers must handle null before the first
        /// push.
        /// </summary>
        public RepeatedField<ProtoArmsInfo> ArmsData { get; private set; }
        public RepeatedField<ProtoArmsQueue> ArmsQueueData { get; private set; }

        public RepeatedField<ProtoArmsInfo> HospitalData { get; private set; }
        public RepeatedField<ProtoArmsQueue> HospitalQueueData { get; private set; }
        /// <summary>
        /// Resource fields keyed by their protocol coordinate. The map is filled in
        /// InitByPlayerInfo, upserted by OnResFieldUpdate and pruned by OnResFieldDelete.
        /// </summary>
        public Dictionary<TileCoordinate, ResourceFieldListMsg> ResFiledList { get; private set; }
        /// <summary>
        /// The player's own tile, converted once at init into the world-layer coordinate type. No
        /// push handler here updates it.
        /// </summary>
        public World.TileCoordinate Coord { get; private set; }

        /// <summary>
        /// Only subscribes here. All data and push handlers are set up later, when the loading
        /// events call back.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // Both handlers remove themselves on their first call, so each loading response is
            // consumed only once.
            NetHelper.NetHelper.InitPlayerDataAction += InitByPlayerInfo;
            GetFormationLoadingItem.InitGetFormation += InitGetFormation;
        }

        private void InitGetFormation(ResFormationInfo obj)
        {
            GetFormationLoadingItem.InitGetFormation -= InitGetFormation;
            // Keeps the formation response as it is. Later SaveFormation calls edit this object in
            // place.
            this._playerSaveFormation = obj;
        }

        private void OnPlayerInfoUpdate(byte[] data)
        {            
            // Replaces the whole Data block, so profile fields and the resource list both come
            // from the push.
            PushPlayerData dataBack = PushPlayerData.Parser.ParseFrom(data);
            _playerinfo.Data = dataBack.Data;
            Utility.SafePostEvent(PlayerInfoUpdate);
        }

        private void OnResourceUpdate(byte[] data)
        {
            // Merges by resource type: for each pushed entry, the first stored entry with the same
            // type takes the new count. A type not already present is dropped; for example,
            // pushing {Oil: 500} when the list holds only Can and Steel changes nothing, yet
            // ResourceUpdate is still posted.
            PushResource dataBack = PushResource.Parser.ParseFrom(data);
            foreach (ResourceMsg item in dataBack.Resource)
            {
                foreach (ResourceMsg resourceMsg in _playerinfo.Data.Resources)
                {
                    if (resourceMsg.Type == item.Type)
                    {
                        resourceMsg.Count = item.Count;
                        break;
                    }
                }
            }

            Utility.SafePostEvent(ResourceUpdate);
        }

        private void OnBuildingUpdate(byte[] data)
        {   
            // Upserts the pushed building through UpdateBuildData, which also raises
            // BuildingDataUpdateAction.
            PushBuildingMsg dataBack = PushBuildingMsg.Parser.ParseFrom(data);
            if(dataBack!=null)
            {
                UpdateBuildData(dataBack.Building);
            }
        }

        /// <summary>
        /// 资源点更新
        /// </summary>
        /// <param name="obj"></param>
        private void OnResFieldUpdate(byte[] obj)
        {
            // Upsert by coordinate: the indexer replaces a field stored under the same key or adds
            // a new one. One event is posted after all fields are applied.
            PushResourceFieldAddOrUpdate dataBack = PushResourceFieldAddOrUpdate.Parser.ParseFrom(obj);

            foreach (var res in dataBack.ResourceField)
            {
                ResFiledList[res.Coord] = res;
            }

            Utility.SafePostEvent(ResFieldListUpdate);
        }

        /// <summary>
        /// 资源点删除
        /// </summary>
        /// <param name="obj"></param>
        private void OnResFieldDelete(byte[] obj)
        {
            // Matches on the X and Z of the stored value instead of looking the key up. The event
            // is posted only when a field was actually removed.
            ResResourceFieldDrop dataBack = ResResourceFieldDrop.Parser.ParseFrom(obj);
            foreach (var kv in ResFiledList)
            {
                if(kv.Value.Coord.X == dataBack.Coord.X && kv.Value.Coord.Z == dataBack.Coord.Z)
                {
                    // Removing from a Dictionary invalidates its enumerator; the break below
                    // leaves the loop before the enumerator is advanced again.
                    ResFiledList.Remove(kv.Key);
                    Utility.SafePostEvent(ResFieldListUpdate);
                    break;
                }
            }
            
          
        }

        private void OnHeroUpdate(byte[] data)
        {
            // Upserts heroes by KeyId. No event is posted for hero changes.
            PushHerosMsg dataBack = PushHerosMsg.Parser.ParseFrom(data);
            UpdateHeroData(dataBack.Heros);
        }

        private void OnArmsUpdate(byte[] data)
        {
            // Replaces both the troop list and its queue. Each replacement raises its own event,
            // ArmsUpdate first and then ArmsQueueUpdate.
            PushArms dataBack = PushArms.Parser.ParseFrom(data);
            UpdateArmsInfo(dataBack.ArmsInfo);
            UpdateArmsQueue(dataBack.ArmsQueue);
        }

        private void OnHospitalUpdate(byte[] data)
        {
            // Hospital counterpart of OnArmsUpdate: the wounded-troop list is replaced first, then
            // the healing queue.
            PushHospitalArms dataBack = PushHospitalArms.Parser.ParseFrom(data);
            UpdateHospitalInfo(dataBack.ArmsInfo);
            UpdateHospitalQueue(dataBack.ArmsQueue);
        }

        private void OnItemUpdate(byte[] data)
        {
            // Merges a partial item list by Id. A matching entry with a count of 0 or less is
            // removed, a positive count replaces the entry, and an unknown Id is appended and
            // flagged IsNew = 1 for GetNewItemCount. Example: stored {7: 3} plus pushed {7: 0, 9:
            // 2} leaves {9: 2, new}.
            PushUserItems dataBack = PushUserItems.Parser.ParseFrom(data);
            if (ItemData == null)
            {
                // With no list yet, the push becomes the list and every item in it is marked new.
                ItemData = dataBack.Items;

                foreach (var itemData in ItemData)
                {
                    itemData.IsNew = 1;
                }
            }
            else
            {
                foreach (ProtoItem protoItem in dataBack.Items)
                {
                    bool find = false;
                    for (int i = 0; i < ItemData.Count; i++)
                    {
                        if (protoItem.Id == ItemData[i].Id)
                        {
                            find = true;
                            if (protoItem.Count <= 0)
                            {
                                // The break right after this stops the index loop, so removing at
                                // i neither skips nor revisits entries.
                                ItemData.RemoveAt(i);
                            }
                            else
                            {
                                ItemData[i] = protoItem;
                            }
                            break;
                        }
                    }

                    if (!find)
                    {
                        protoItem.IsNew = 1;
                        ItemData.Add(protoItem);
                    }
                }
            }

            Utility.SafePostEvent(ItemUpdate);
        }

        private void OnGuideUpdate(byte[] data)
        {
            PushGuideInfo dataBack = PushGuideInfo.Parser.ParseFrom(data);
            // Only stores the id; the event lets tutorial code react to it.
            this.GuideId = dataBack.GuideId;
            Utility.SafePostEvent(GuideUpdate);
        }

        private void ArmsTimeEvent()
        {
            // Called only from InitByPlayerInfo. The coroutine loops without end, so every call
            // adds one more polling loop.
            Utility.UtilityStartCoroutine(SendArmsTimeEventRepeatByTime());
        }

        IEnumerator SendArmsTimeEventRepeatByTime()
        {
            // Each round sends the troop-queue and hospital-sync notifications back to back, then
            // waits RepeatArmsEventTime seconds. The first round goes out as soon as the coroutine
            // starts.
            while (true)
            {
                SendArmsTime();
                SendHospitalTime();
                yield return new WaitForSeconds(RepeatArmsEventTime);
            }

        }


        public void SendArmsTime()
        {
            // Fire-and-forget Notify with an empty message, so no reply callback is attached. It
            // is public, so other code can also send it outside the polling loop.
            NotifyArmsQueueCalculate notifyArmsQueueCalculate = new NotifyArmsQueueCalculate();
            NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifyArmsQueueCalculate, notifyArmsQueueCalculate);
        }

        private void SendHospitalTime()
        {
            // Hospital counterpart of SendArmsTime. It is private and sent only from the polling
            // loop.
            NotifySynCureSoldier notifySynCureSoldier = new NotifySynCureSoldier();
            NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifySynCureSoldier, notifySynCureSoldier);
        }

        public void Empty()
        {
            
         
        }

        private void InitByPlayerInfo(ResPlayerInfo info)
        {
            // Runs once per subscription because it unsubscribes first. On first load the response
            // is kept whole. If data already exists, only the nickname and icon (when non-empty),
            // level, VIP level and rank level are copied in, and the rest of the new response is
            // ignored. Afterwards the collections are re-pointed at _playerinfo, the
            // resource-field map is rebuilt, and the push handlers and polling coroutine are
            // registered.
            NetHelper.NetHelper.InitPlayerDataAction -= InitByPlayerInfo;
            if (_playerinfo == null)
            {
                _playerinfo = info;
            }
            else
            {
                if (!string.IsNullOrEmpty(info.Data.NickName))
                {
                    _playerinfo.Data.NickName = info.Data.NickName;
                }
                if (!string.IsNullOrEmpty(info.Data.Icon))
                {
                    _playerinfo.Data.Icon = info.Data.Icon;
                }
                _playerinfo.Data.Level = info.Data.Level;
                _playerinfo.Data.VipLevel = info.Data.VipLevel;
                _playerinfo.Data.RankLevel = info.Data.RankLevel;
            }
            BuildData = _playerinfo.Building;
            HeroData = _playerinfo.Heros;
            ItemData = _playerinfo.Items;
            // A fresh dictionary each time, so entries from an earlier load are dropped. Add
            // throws if two fields share a coordinate, unlike the indexer used in
            // OnResFieldUpdate.
            ResFiledList = new Dictionary<TileCoordinate, ResourceFieldListMsg>();

            foreach (var res in _playerinfo.ResourceField)
            {
                ResFiledList.Add(res.Coord, res);
            }

            Coord = new World.TileCoordinate(_playerinfo.Data.Coord);

            PveData = _playerinfo.Pves;
            // Posts the initial stage list so listeners can build their stage views.
            InitPveData(PveData);            
            
            // Push handlers are registered only after the collections above are assigned, so a
            // push cannot arrive before those references exist.
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushPlayerData, OnPlayerInfoUpdate);
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushResource, OnResourceUpdate);
            // Subscribes to the static event, not to a socket command, so the result must be
            // raised by other code.
            PveDataUpdate += OnPveDataUpdate;
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushBuildingMsg, OnBuildingUpdate);
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushHerosMsg, OnHeroUpdate);

            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushArms, OnArmsUpdate);
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushHospitalArms, OnHospitalUpdate);
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushUserItems, OnItemUpdate);
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushGuideInfo, OnGuideUpdate);

            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushResourceFieldAddOrUpdate, OnResFieldUpdate);
            // The deletion handler is registered under the ReqResourceFieldDrop command and parses
            // its payload as a ResResourceFieldDrop.
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.ReqResourceFieldDrop, OnResFieldDelete);
            // Starts the polling loop. Because of the one-shot subscription, this happens once per
            // player-info load.
            ArmsTimeEvent();

        }


        private void InitPveData(RepeatedField<ProtoPve> protoPves)
        {
            // Ignores its argument and always posts the current PveData.
            Utility.SafePostEvent(PveDataUpdateAction, PveData);
        }

        //网络推送更新关卡信息
        private void OnPveDataUpdate(ResPveEnd rpe)
        {
            // Replaces a stage entry with one rebuilt from the result. The old entry with the same
            // Id is removed, and the break exits before the enumerator moves on. A new entry is
            // then appended, so the updated stage moves to the end of the list.
            foreach (ProtoPve pp in PveData)
            {
                if (pp.Id == rpe.Id)
                {
                    PveData.Remove(pp);
                    break;
                }
            }

            // Only the Id, condition types and status carry over, so any other fields of the
            // previous entry are lost. Duplicate condition types in the result are collapsed; for
            // example, [2, 2, 5] becomes [2, 5].
            ProtoPve protoPve = new ProtoPve();
            protoPve.Id = rpe.Id;
            foreach (int v in rpe.ConditionTypes)
            {
                if (!protoPve.ConditionTypes.Contains(v))
                {
                    protoPve.ConditionTypes.Add(v);
                }
            }            

            protoPve.Status = rpe.IsPass;
            PveData.Add(protoPve);

            InitPveData(PveData);
        }

        //通过ID获取武将
        public ProtoHero GetHeroDataById(int id)
        {
            // Linear scan that returns the first hero whose Id matches, or null.
            foreach (var protoHero in HeroData)
            {
                if (protoHero.Id == id)
                {
                    return protoHero;
                }
            }
            return null;
        }

        //通过类别获取武将
        public ProtoHero GetHeroDataByTypeId(int typeid)
        {
            // Returns the first hero of the given type. Later heroes of the same type cannot be
            // reached through this method.
            foreach (var protoHero in HeroData)
            {
                if (protoHero.TypeId == typeid)
                {
                    return protoHero;
                }
            }
            return null;
        }

        public void UpdateHeroData(ProtoHero ph)
        {
            // Replaces only an existing hero with the same KeyId. Unknown heroes are not added and
            // no event is posted. Null input and a missing list are ignored.
            if (ph == null)
                return;
            if (HeroData != null)
            {
                for (int i = 0; i < HeroData.Count; i++)
                {
                    if (HeroData[i].KeyId == ph.KeyId)
                    {
                        HeroData[i] = ph;
                        break;
                    }
                }
            }
        }

        public void UpdateHeroData(RepeatedField<ProtoHero> value)
        {
            // Upsert by KeyId: matching heroes are replaced in place and the rest are appended.
            // HeroData must already be set.
            foreach (ProtoHero item in value)
            {
                bool find = false;
                for (int i = 0; i < HeroData.Count; i++)
                {
                    if (HeroData[i].KeyId == item.KeyId)
                    {
                        HeroData[i] = item;
                        find = true;
                        break;
                    }
                }
                if (!find)
                {
                    HeroData.Add(item);
                }
            }
        }

        #region 资源数据
        /// <summary>
        /// 显示当前资源
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetResourceByResourceType(ResourceType type)
        {
            // Returns the count of the first entry of the given type. It returns 0 when the player
            // info, its data or the resource list is missing, or when the type is absent, so 0
            // does not tell "none" apart from "not loaded".
            if (_playerinfo == null || _playerinfo.Data == null || _playerinfo.Data.Resources == null)
            {
                return 0;
            }
            foreach (ResourceMsg item in _playerinfo.Data.Resources)
            {
                if (item.Type == type)
                {
                    return item.Count;
                }
            }
            return 0;
        }

        /// <summary>
        /// 资源上限查询
        /// </summary>
        /// <returns></returns>
        public int GetMaxResourceByResouceType(ResourceType type)
        {
            // Maps a resource to its companion maximum entry. Types without a case, such as Exp or
            // GameCurrency, yield 0.
            int max = 0;
            switch (type)
            {
                case ResourceType.Can:
                    max = GetResourceByResourceType(ResourceType.CanMax);
                    break;
                case ResourceType.Steel:
                    max = GetResourceByResourceType(ResourceType.SteelMax);
                    break;
                case ResourceType.Oil:
                    max = GetResourceByResourceType(ResourceType.OilMax);
                    break;
                case ResourceType.Tombarthite:
                    max = GetResourceByResourceType(ResourceType.TombarthiteMax);
                    break;
                case ResourceType.Gold:
                    max = GetResourceByResourceType(ResourceType.GoldMax);
                    break;
                case ResourceType.Point:
                    max = GetResourceByResourceType(ResourceType.PointMax);
                    break;
                case ResourceType.Population:
                    max = GetResourceByResourceType(ResourceType.PopulationMax);
                    break;
            }
            return max;
        }
        #endregion  
        public ProtoPve GetCurrentProtoPve()
        {

            // Finds the stage entry for the current battle scene, treating SceneId 0 as stage 1.
            // For example, SceneId 0 returns the entry with Id 1, SceneId 4 returns the entry with
            // Id 4, and the result is null if the list has no such entry.
            foreach (ProtoPve pve in PveData)
            {
                if(NoObjSingleton<BattleData>.Instance.SceneId == 0 && pve.Id == 1)
                {
                    return pve;
                }
                if (pve.Id == NoObjSingleton<BattleData>.Instance.SceneId)
                {
                    return pve;
                }
            }
            
            
            return null;
        }
        #region 阵型
        public RectInfoList GetFormationByIdAndType(int index, int attacktype)
        {
            // Formations are keyed by the pair (index, attack type). Returns the first match, or
            // null.
            foreach (RectInfoList rl in _playerSaveFormation.RectInfoList)
            {
                if (rl.Type == attacktype && rl.Index == index)
                {
                    return rl;
                }
            }
            return null;
        }

        /// <summary>
        /// 保存阵型
        /// </summary>
        public void SaveFormation(int index, int attacktype, RepeatedField<RectInfo> rects)
        {
            // Local edit only; no request is sent. An existing slot has its rects cleared and
            // refilled, so the same RectInfoList object is kept; otherwise a new slot is appended.
            // Example: saving index 2, type 1 twice leaves a single slot holding the second rect
            // list.
            bool find = false;
            foreach (RectInfoList rl in _playerSaveFormation.RectInfoList)
            {
                if (rl.Type == attacktype && rl.Index == index)
                {
                    find = true;
                    rl.RectInfos.Clear();
                    foreach (RectInfo rectInfo in rects)
                    {
                        rl.RectInfos.Add(rectInfo);
                    }
                    break;
                }
            }
            if (!find)
            {
                RectInfoList newrectlist = new RectInfoList();
                newrectlist.Type = attacktype;
                newrectlist.Index = index;
                foreach (RectInfo rectInfo in rects)
                {
                    newrectlist.RectInfos.Add(rectInfo);
                }
                _playerSaveFormation.RectInfoList.Add(newrectlist);
            }
        }
        #endregion

        #region 建筑
        /// <summary>
        /// 配置信息
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public UFramework.BuildingData GetItemByTypeIdAndLevel(int typeId, int level = 1)
        {
            // Linear scan of the whole building table for the row with this type and level. The
            // level defaults to 1, and null means no such row exists.
            Dictionary<int, UFramework.BuildingData> dic = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetAllItem();
            foreach (KeyValuePair<int, UFramework.BuildingData> item in dic)
            {
                UFramework.BuildingData bd = item.Value;
                if (bd.TypeId == typeId && bd.Level == level)
                {
                    return bd;
                }
            }
            return null;
        }

        public int GetRegionIdByType(int typeId)
        {
            // Returns the first region whose BuildingID list contains the type, or 0 when none
            // does. Which region counts as first follows the dictionary's enumeration order.
            Dictionary<int, Region> dic = Singleton<GdsManager>.Instance.GetGds<GdsRegion>().GetAllItem();
            foreach (KeyValuePair<int, Region> item in dic)
            {
                foreach (int id in item.Value.BuildingID)
                {
                    if (id == typeId)
                    {
                        return item.Value.Id;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取指定区域的建筑
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        public RepeatedField<BuildingMsg> GetBuildingsByRegionId(int regionId)
        {
            // For each owned building, looks up its config row and the region row, and keeps the
            // building when the region lists its type. Both rows are used directly, so every owned
            // building id and the region id need config entries.
            RepeatedField<BuildingMsg> list = new RepeatedField<BuildingMsg>();
            foreach (BuildingMsg msg in BuildData)
            {
                UFramework.BuildingData bd = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(msg.BuildingId);
                Region region = Singleton<GdsManager>.Instance.GetGds<GdsRegion>().GetItemById(regionId);
                if (region.BuildingID.Contains(bd.TypeId))
                {
                    list.Add(msg);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取指定类型的建筑
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public RepeatedField<BuildingMsg> GetBuildingsByTypeId(int typeid)
        {
            // Same filter, by building type only. Buildings keep their order from BuildData.
            RepeatedField<BuildingMsg> list = new RepeatedField<BuildingMsg>();
            foreach (BuildingMsg msg in BuildData)
            {
                UFramework.BuildingData bd = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(msg.BuildingId);
                if (bd.TypeId == typeid)
                {
                    list.Add(msg);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取建筑最高等级
        /// </summary>
        /// <param name="buildingTypeId"></param>
        public int GetMaxLevelFromTypeId(int buildingTypeId)
        {
            // Highest configured level among owned buildings of the type, or 0 when none is owned.
            // Example: two barracks at levels 2 and 5 give 5.
            int Level = 0;
            foreach (BuildingMsg msg in BuildData)
            {
                UFramework.BuildingData bd = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(msg.BuildingId);
                if (bd.TypeId == buildingTypeId && bd.Level> Level)
                {
                    Level = bd.Level;
                }
            }

            return Level;
        }
        /// <summary>
        /// 获取最高等级建筑
        /// </summary>
        /// <param name="buildingTypeId"></param>
        public BuildingMsg GetMaxLevelBuildingFromTypeId(int buildingTypeId)
        {
            // The strict comparison keeps the first building found among equal highest levels. The
            // result is null when no building of the type is owned.
            int Level = 0;
            BuildingMsg result = null;
            foreach (BuildingMsg msg in BuildData)
            {
                UFramework.BuildingData bd = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(msg.BuildingId);
                if (bd.TypeId == buildingTypeId && bd.Level > Level)
                {
                    Level = bd.Level;
                    result = msg;
                }
            }

            return result;
        }

        public BuildingMsg GetBuildDataByUid(long uid)
        {
            // Looks up by the server instance id (Bid), not by the config building id.
            foreach (BuildingMsg msg in BuildData)
            {
                if (msg.Bid == uid)
                {
                    return msg;
                }
            }
            return null;
        }

        /// <summary>
        /// 新建修建
        /// </summary>
        /// <param name="regionId"></param>
        /// <param name="buildingId"></param>
        public void BuildBuilding(int regionId, int buildingId)
        {
            // Build, upgrade, speed-up and collect all send their replies to
            // BuildBuildingDataBack, which parses each reply as a ResBuildingBuild.
            ReqBuildingBuild build = new ReqBuildingBuild();
            build.RegionId = regionId;
            build.BuildingId = buildingId;
            NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqBuildingBuild, build, BuildBuildingDataBack);
        }

        /// <summary>
        /// 升级修建
        /// </summary>
        /// <param name="buildingUid"></param>
        public void UpgradeBuilding(long buildingUid)
        {
            ReqBuildingUpgrade buildingMsg = new ReqBuildingUpgrade();
            buildingMsg.Bid = buildingUid;
            NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqBuildingUpgrade, buildingMsg, BuildBuildingDataBack);

        }

        /// <summary>
        /// 立即完成
        /// </summary>
        /// <param name="regionId"></param>
        /// <param name="buildingId"></param>
        /// <param name="buildingUid"></param>
        public void InstantBuilding(int regionId, int buildingId,long buildingUid)
        {
            ReqBuildingSpeedup speedUp = new ReqBuildingSpeedup();
            speedUp.RegionId = regionId;
            speedUp.BuildingId = buildingId;
            speedUp.Bid = buildingUid;
            NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqBuildingSpeedup, speedUp, BuildBuildingDataBack);
        }

        /// <summary>
        /// 收集资源
        /// </summary>
        /// <param name="buildingUid"></param>
        public void CollectBuildingResource(long buildingUid)
        {
            ReqBuildingResourceRec req = new ReqBuildingResourceRec();
            req.Bid = buildingUid;
            NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqBuildingResourceRec, req, BuildBuildingDataBack);
        }

        private void BuildBuildingDataBack(byte[] data)
        {
            // Shared reply handler that merges the one returned building the same way a push
            // would.
            ResBuildingBuild dataBack = ResBuildingBuild.Parser.ParseFrom(data);
            UpdateBuildData(dataBack.Building);
        }

        private void UpdateBuildData(BuildingMsg buildingMsg)
        {
            //需要更新界面
            bool find = false;
            // Upsert by Bid: replaces the entry with the same instance id or appends it. It then
            // raises BuildingDataUpdateAction with that building, so listeners can refresh just
            // that one.
            for (int i = 0; i < BuildData.Count; i++)
            {
                if (BuildData[i].Bid == buildingMsg.Bid)
                {
                    BuildData[i] = buildingMsg;
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                BuildData.Add(buildingMsg);
            }

            Utility.SafePostEvent(BuildingDataUpdateAction, buildingMsg);
        }
        #endregion
        #region 部队

        #region 训练中心
        public void UpdateArmsInfo(RepeatedField<ProtoArmsInfo> list)
        {
            // Replaces the reference wholesale; readers after this see the new list object.
            ArmsData = list;

            Utility.SafePostEvent(ArmsUpdate);
        }

        public void UpdateArmsQueue(RepeatedField<ProtoArmsQueue> list)
        {
            ArmsQueueData = list;
            Utility.SafePostEvent(ArmsQueueUpdate);
        }
        #endregion
        #region 治疗营
        public void UpdateHospitalInfo(RepeatedField<ProtoArmsInfo> list)
        {
            HospitalData = list;
            Utility.SafePostEvent(HospitalUpdate);
        }

        public void UpdateHospitalSingleInfo(ProtoArmsInfo pai)
        {
            // Updates one hospital entry by ArmsId. A count of 0 or less removes the entry, and a
            // positive count overwrites only its Count field. Removal is deferred until after the
            // loop. An id not in the list changes nothing, yet HospitalUpdate is posted in every
            // case except null input.
            if (pai == null)
                return;
            bool find = false;
            ProtoArmsInfo deleteinfo = null;
            if (HospitalData != null)
            {
                for (int i = 0; i < HospitalData.Count; i++)
                {
                    if (HospitalData[i].ArmsId == pai.ArmsId)
                    {
                        if (pai.Count <= 0)
                        {
                            deleteinfo = HospitalData[i];
                            find = true;
                        }
                        else
                        {
                            HospitalData[i].Count = pai.Count;
                        }
                        break;
                    }
                }
                
            }
            if(find)
            {
                HospitalData.Remove(deleteinfo);
            }
            Utility.SafePostEvent(HospitalUpdate);
        }

        public void UpdateHospitalQueue(RepeatedField<ProtoArmsQueue> list)
        {
            HospitalQueueData = list;
            Utility.SafePostEvent(HospitalQueueUpdate);
        }
        #endregion

        public List<ProtoArmsQueue> GetArmsQueueByArmsType(ArmsType aty)
        {
            // Filters the training queue by the arms type from config. Entries whose army id has
            // no config row are skipped, and the result is an empty list before the first push.
            List<ProtoArmsQueue> list = new List<ProtoArmsQueue>();
            if (ArmsQueueData != null)
            {
                foreach (ProtoArmsQueue paq in ArmsQueueData)
                {
                    ArmsData arms = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(paq.ArmyId);
                    if (arms == null)
                        continue;
                    if (arms.Type == (int)aty)
                    {
                        list.Add(paq);
                    }
                }
            }
            return list;
        }

        public ProtoArmsInfo GetArmsDataById(int id)
        {
            // Returns null both before the first arms push and when the id is absent.
            if (ArmsData != null)
            {
                foreach (ProtoArmsInfo pai in ArmsData)
                {
                    if (pai.ArmsId == id)
                    {
                        return pai;
                    }
                }
            }
            return null;
        }
        #endregion

        #region 道具系统
        /// <summary>
        /// 道具分类
        /// </summary>
        /// <param name="it"></param>
        /// <returns></returns>
        public List<ProtoItem> GetItemByType(ItemType it)
        {
            // Groups owned items by the Label of their config row, so every owned item id needs a
            // row in the item table.
            List<ProtoItem> list = new List<ProtoItem>();
            if (ItemData != null)
            {
                foreach (ProtoItem pi in ItemData)
                {
                    Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(pi.ItemId);
                    if (item.Label == (int)it)
                    {
                        list.Add(pi);
                    }
                }
            }
            return list;
        }

        public List<ProtoItem> GetItemByResourceType(ResourceType ty)
        {
            List<ProtoItem> list = new List<ProtoItem>();
            if (ItemData != null)
            {
                foreach (ProtoItem pi in ItemData)
                {
                    Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(pi.ItemId);
                    // Resource items are recognized by a Behavior string equal to the enum name,
                    // and Param1 carries the resource type they grant.
                    if (item.Behavior == ItemBehavior.ResourceItem.ToString()&&item.Param1 == (int)ty)
                    {
                        list.Add(pi);
                    }
                }
            }
            return list;
        }

        public List<ProtoItem> GetItemBySpeedType(SpeedType st)
        {
            List<ProtoItem> list = new List<ProtoItem>();
            if (ItemData != null)
            {
                foreach (ProtoItem pi in ItemData)
                {
                    Item item = Singleton<GdsManager>.Instance.GetGds<GdsItem>().GetItemById(pi.ItemId);
                    // Speed-up items use the same Behavior/Param1 scheme, with a SpeedType value
                    // in Param1.
                    if (item.Behavior == ItemBehavior.SpeedItem.ToString()&&item.Param1 == (int)st)
                    {
                        list.Add(pi);
                    }
                }
            }
            return list;
        }


        public void UpdateArmsInfoList(RepeatedField<ProtoArmsInfo> list)
        {
            // Upserts each entry without raising events, then posts ArmsUpdate once for the whole
            // batch. Null input does nothing.
            if (list == null) return;
            foreach (ProtoArmsInfo pai in list)
            {
                UpdateOneArmsInfo(pai, false);
            }
            Utility.SafePostEvent(ArmsUpdate);
        }

        public void UpdateOneArmsInfo(ProtoArmsInfo pai, bool seneevent = true)
        {
            // Upsert by ArmsId that creates the list on first use. The seneevent flag lets batch
            // callers suppress the per-item event.
            if (pai == null)
                return;
            if (ArmsData == null)
            {
                ArmsData = new RepeatedField<ProtoArmsInfo>();
                ArmsData.Add(pai);
            }
            else
            {
                bool find = false;
                for (int i = 0; i < ArmsData.Count; i++)
                {
                    if (ArmsData[i].ArmsId == pai.ArmsId)
                    {
                        ArmsData[i] = pai;
                        find = true;
                        break;
                    }
                }
                if (!find)
                {
                    ArmsData.Add(pai);
                }
            }
            if (seneevent)
            {
                Utility.SafePostEvent(ArmsUpdate);
            }
        }

        #endregion

        #region 武将配兵
        public void SaveHeroSoldier(int id, int armyid, int num)
        {
            // Asks the server to assign troops to a hero. Local state changes only when
            // SoldierCallBack handles the reply.
            ReqArmsDeploy heroSaveSoldier = new ReqArmsDeploy();
            heroSaveSoldier.HeroId = id;
            heroSaveSoldier.ArmyId = armyid;
            heroSaveSoldier.Num = num;
            NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqArmsDeploy, heroSaveSoldier, SoldierCallBack);
        }

        private void SoldierCallBack(byte[] data)
        {
            // Merges the returned troop list and replaces the stored hero with the same KeyId. A
            // hero not already stored is not added, and hero changes post no event.
            ResArmsDeploy ras = ResArmsDeploy.Parser.ParseFrom(data);
            RepeatedField<ProtoArmsInfo> armasinfolist = ras.ArmsInfo;
            UpdateArmsInfoList(ras.ArmsInfo);
            if (HeroData != null && ras.Heros != null)
            {
                for (int i = 0; i < HeroData.Count; i++)
                {
                    if (HeroData[i].KeyId == ras.Heros.KeyId)
                    {
                        HeroData[i] = ras.Heros;
                        break;
                    }
                }
            }
        }
        #endregion

        #region 兑换计算
        public int ResourceExchangeToGold(int can = 0, int steel = 0, int oil = 0, int tombarthite = 0)
        {
            // Uses exchange rows 1, 2, 3 and 4 for can, steel, oil and tombarthite, rounding each
            // resource up separately before summing. Example, with a rate of 100 for both can and
            // steel: can 150 and steel 150 give 2 + 2 = 4, not the 3 that 300 / 100 would give.
            // Zero or negative amounts are skipped.
            int resultGold = 0;
            if (can > 0)
            {
                Exchange exchange = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(1);
                resultGold += (int)Mathf.Ceil((float)can / (float)exchange.Exchange_);
            }
            if (steel > 0)
            {
                Exchange exchange = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(2);
                resultGold += (int)Mathf.Ceil((float)steel / (float)exchange.Exchange_);
            }
            if (oil > 0)
            {
                Exchange exchange = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(3);
                resultGold += (int)Mathf.Ceil((float)oil / (float)exchange.Exchange_);
            }
            if (tombarthite > 0)
            {
                Exchange exchange = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(4);
                resultGold += (int)Mathf.Ceil((float)tombarthite / (float)exchange.Exchange_);
            }
            return resultGold;
        }

        /// <summary>
        /// 将时间转换为金钱数据
        /// </summary>
        /// <returns></returns>
        public int TimeExchangeToGold(SpeedType st, int second)
        {
            // Maps the speed type to exchange row 5, 6, 7 or 8. Any other value leaves 0, which
            // the overload below handles with a rate of 1.
            int type = 0;
            switch (st)
            {
                case SpeedType.Building:
                    type = 5;
                    break;
                case SpeedType.Science:
                    type = 6;
                    break;
                case SpeedType.TrainSoldier:
                    type = 7;
                    break;
                case SpeedType.WoundedSoldier:
                    type = 8;
                    break;
            }
            return TimeExchangeToGold(type, second);
        }

        public int TimeExchangeToGold(int type,int second)
        {
            // Gold equals seconds divided by the rate, rounded up. Types 5 to 8 read their rate
            // from the exchange table, and any other type uses a rate of 1, so gold equals
            // seconds. Example: 125 seconds at a rate of 60 gives ceil(2.08) = 3.
            int exchangeRate = 1;
            switch(type)
            {
                case 5:
                case 6:
                case 7:
                case 8:
                    Exchange exchange = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(type);
                    exchangeRate = exchange.Exchange_;
                    break;
            }
            int resultGold = (int)Mathf.Ceil((float)second / (float)exchangeRate);
            return resultGold;
        }

        public int GetNewItemCount()
        {
            // Counts items flagged IsNew = 1 by OnItemUpdate. Nothing in this class clears the
            // flag, and ItemData must be set before this is called.
            int ret = 0;

            foreach (var itemData in ItemData)
            {
                if (itemData.IsNew==1)
                {
                    ret++;
                }
            }

            return ret;
        }
        #endregion
    }
}
