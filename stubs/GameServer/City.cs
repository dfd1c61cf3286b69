// Stand-in for the game's server: the city (buildings, soldiers, hospital, items, lottery, speed-ups), costs and times from the data tables.
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using UFramework;
using CmdType = Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType;
using ResultCode = Com.Albetro.Cod.Protocol.CmdWrapper.Types.ResultCode;

namespace GameServer
{
    public sealed partial class Game
    {
        private const int MaxBuildQueues = 2, LotteryFreeHours = 24;
        private readonly List<BuildingMsg> _buildings = new List<BuildingMsg>();
        private readonly List<ProtoHero> _heroes = new List<ProtoHero>();
        private readonly List<ProtoItem> _items = new List<ProtoItem>();
        private readonly SortedDictionary<int, int> _arms = new SortedDictionary<int, int>(), _wounded = new SortedDictionary<int, int>();
        private readonly List<ProtoArmsQueue> _training = new List<ProtoArmsQueue>(), _curing = new List<ProtoArmsQueue>();
        /// <summary>Build and march queues by id.</summary>
        private readonly Dictionary<long, QueueInfo> _queues = new Dictionary<long, QueueInfo>();
        private readonly Dictionary<int, long> _nextFreeDraw = new Dictionary<int, long>();

        private void RouteCity()
        {
            On(CmdType.ReqBuildingBuild, CmdType.ResBuildingBuild, ReqBuildingBuild.Parser, q => Build(q.RegionId, q.BuildingId, false));
            On(CmdType.ReqBuildingUpgrade, CmdType.ResBuildingBuild, ReqBuildingUpgrade.Parser, q => Upgrade(q.Bid, false));
            On(CmdType.ReqBuildingSpeedup, CmdType.ResBuildingBuild, ReqBuildingSpeedup.Parser, Instant);
            On(CmdType.ReqBuildingResourceRec, CmdType.ResBuildingBuild, ReqBuildingResourceRec.Parser, q => Collect(q.Bid));
            On(CmdType.NotifyBuildingBuyResource, CmdType.Unused, NotifyBuildingBuyResource.Parser, BuyResource);
            On(CmdType.ReqArmsProductionApply, CmdType.ResArmsProductionApply, ReqArmsProductionApply.Parser, Train);
            On(CmdType.NotifyArmsQueueCalculate, CmdType.Unused, NotifyArmsQueueCalculate.Parser, q => { UpdateTraining(Now); _armsChanged = true; return null; });
            On(CmdType.NotifyArmsQueueCancel, CmdType.Unused, NotifyArmsQueueCancel.Parser, CancelTraining);
            On(CmdType.ReqArmsDeploy, CmdType.ResArmsDeploy, ReqArmsDeploy.Parser, Deploy);
            On(CmdType.ReqArmsDimissed, CmdType.ResArmsDimissed, ReqArmsDimissed.Parser, Dismiss);
            On(CmdType.NotifyCureSoldierApply, CmdType.Unused, NotifyCureSoldierApply.Parser, Cure);
            On(CmdType.NotifySynCureSoldier, CmdType.Unused, NotifySynCureSoldier.Parser, q => { UpdateTraining(Now); _hospitalChanged = true; return null; });
            On(CmdType.NotifyUseItem, CmdType.Unused, NotifyUseItem.Parser, UseItem);
            On(CmdType.NotifySpeedQueue, CmdType.Unused, NotifySpeedQueue.Parser, SpeedUp);
            On(CmdType.ReqOpenRecruitPanel, CmdType.ResOpenRecruitPanel, ReqOpenRecruitPanel.Parser, RecruitPanel);
            On(CmdType.ReqItemLottery, CmdType.ResItemLottery, ReqItemLottery.Parser, Lottery);
        }

        private void TickCity(long now)
        {
            foreach (var queue in _queues.Values.Where(q => q.Type == QueueType.Build && q.FinishTime <= now).ToList())
                FinishBuild(queue, now);
            UpdateTraining(now);
        }

        #region buildings
        private BuildingMsg NewBuilding(BuildingData data, long now)
        {
            var building = new BuildingMsg { BuildingId = data.Id, Bid = NewId(), Timestamp = now };
            SetProduction(building, data);
            return building;
        }

        private BuildingMsg FindBuilding(long bid)
        {
            return _buildings.Find(b => b.Bid == bid) ?? throw new GameError(ResultCode.BuildingNotFound, "no building " + bid);
        }

        private BuildingData Data(BuildingMsg building)
        {
            return _t.Get<BuildingData>(building.BuildingId) ?? throw new GameError(ResultCode.DataError, "no BuildingData " + building.BuildingId);
        }

        private static int FunctionValue(BuildingData data, BuildingFunction function)
        {
            int i = data.BuildingFunction.IndexOf((int)function);
            return i >= 0 && i < data.FunctionValue.Count ? data.FunctionValue[i] : 0;
        }

        /// <summary>The sum of a function over the player's buildings.</summary>
        private int Function(BuildingFunction function)
        {
            return _buildings.Sum(b => _t.Get<BuildingData>(b.BuildingId) is BuildingData d ? FunctionValue(d, function) : 0);
        }

        private int MaxLevel(int typeId)
        {
            return _buildings.Select(b => _t.Get<BuildingData>(b.BuildingId)).Where(d => d != null && d.TypeId == typeId).Select(d => d.Level).DefaultIfEmpty(0).Max();
        }

        /// <summary>The resource buildings' output: CAN_OUT_PUT.. per hour, up to CAN_OUT_PUT_STORAGE.. (else four hours' output).</summary>
        private void SetProduction(BuildingMsg building, BuildingData data)
        {
            for (int i = 0; i < 4; i++)
            {
                int perHour = FunctionValue(data, BuildingFunction.CanOutPut + i);
                var type = ResourceType.Can + i;
                var entry = building.BuildingResource.FirstOrDefault(r => r.ResourceType == type);
                if (perHour <= 0)
                {
                    if (entry != null)
                        building.BuildingResource.Remove(entry);
                    continue;
                }
                if (entry == null)
                    building.BuildingResource.Add(entry = new BuildingMsg.Types.BuildingResourceMsg { ResourceType = type });
                int storage = FunctionValue(data, BuildingFunction.CanOutPutStorage + i);
                entry.ValuePerHour = perHour;
                entry.ResourceValueMax = storage > 0 ? storage : perHour * 4;
            }
        }

        /// <summary>Moves what the building made since its timestamp into its stock (the client computes the same from the timestamp).</summary>
        private BuildingMsg Settle(BuildingMsg building, long now)
        {
            foreach (var r in building.BuildingResource)
                r.ResourceValue = (int)Math.Min(r.ResourceValueMax, r.ResourceValue + (now - building.Timestamp) * r.ValuePerHour / 3600000);
            building.Timestamp = now;
            return building;
        }

        /// <summary>Player level and the buildings the level row names (FrontBuildingId: BuildingData ids, met by any building of that type and level).</summary>
        private void CheckNeeds(BuildingData data, IEnumerable<int> more = null)
        {
            if (data.MinPlayerLevel > _data.Level)
                throw new GameError(ResultCode.BuildingLimitError, "player level " + _data.Level + " < " + data.MinPlayerLevel);
            foreach (int id in data.FrontBuildingId.Concat(more ?? Enumerable.Empty<int>()))
                if (_t.Get<BuildingData>(id) is BuildingData front && MaxLevel(front.TypeId) < front.Level)
                    throw new GameError(ResultCode.BuildingLimitError, "needs building " + front.TypeId + " at level " + front.Level);
        }

        /// <summary>The level row's Resource list: index i is resource type i+1.</summary>
        private static Dictionary<ResourceType, long> Cost(BuildingData data)
        {
            var cost = new Dictionary<ResourceType, long>();
            for (int i = 0; i < data.Resource.Count; i++)
                Add(cost, (ResourceType)(i + 1), data.Resource[i]);
            return cost;
        }

        /// <summary>The cost in premium currency alone: the resources the player lacks, bought at the Exchange rates, and the wait.</summary>
        private Dictionary<ResourceType, long> BuyOut(Dictionary<ResourceType, long> cost, int timeExchangeId, long seconds)
        {
            var paid = new Dictionary<ResourceType, long>();
            long currency = Price(timeExchangeId, seconds);
            foreach (var part in cost)
            {
                long have = Math.Min(part.Value, Res(part.Key));
                Add(paid, part.Key, have);
                currency += part.Key >= ResourceType.Can && part.Key <= ResourceType.Tombarthite ? Price((int)part.Key, part.Value - have) : 0;
                if (part.Value > have && part.Key > ResourceType.Tombarthite)
                    throw new GameError(ShortOf(part.Key), part.Key + " can't be bought");
            }
            Add(paid, ResourceType.RechargeCurrency, currency);
            return paid;
        }

        private IMessage Build(int regionId, int buildingId, bool instant)
        {
            var data = _t.Get<BuildingData>(buildingId) ?? throw new GameError(ResultCode.BuildingNotFound, "no BuildingData " + buildingId);
            if (data.Level != 1)
                throw new GameError(ResultCode.BuildingLimitError, "a new building starts at level 1");
            if (_t.Get<Region>(regionId) is Region region && !region.BuildingID.Contains(data.TypeId))
                throw new GameError(ResultCode.BuildingLimitError, "type " + data.TypeId + " is not built in region " + regionId);
            var limit = _t.Get<BuildingLimit>(data.TypeId);
            if (limit != null && _buildings.Count(b => _t.Get<BuildingData>(b.BuildingId)?.TypeId == data.TypeId) >= limit.Count)
                throw new GameError(ResultCode.BuildingLimitError, "type " + data.TypeId + " at its limit " + limit.Count);
            CheckNeeds(data, limit?.FrontBuildingId);
            long now = Now;
            bool queued = !instant && data.BuildTime > 0;
            if (queued && _queues.Values.Count(q => q.Type == QueueType.Build) >= MaxBuildQueues)
                throw new GameError(ResultCode.BuildingQueueFull, "both build queues busy");
            Pay(instant ? BuyOut(Cost(data), 5, data.BuildTime) : Cost(data));
            // Under construction it stands at level 0, the row before level 1, as the client reads it.
            var building = new BuildingMsg { BuildingId = queued ? data.Id - 1 : data.Id, Bid = NewId(), Timestamp = now };
            _buildings.Add(building);
            if (queued)
                StartBuildQueue(building, data, now);
            else
                Built(building, data, now);
            return new ResBuildingBuild { Building = building };
        }

        private IMessage Upgrade(long bid, bool instant)
        {
            var building = FindBuilding(bid);
            var current = Data(building);
            if (_queues.Values.Any(q => q.Type == QueueType.Build && q.ItemId == bid.ToString()))
                throw new GameError(ResultCode.BuildingQueueFull, "building " + bid + " is already being built");
            var next = _t.All<BuildingData>().FirstOrDefault(d => d.TypeId == current.TypeId && d.Level == current.Level + 1)
                       ?? throw new GameError(ResultCode.BuildingLimitError, "building " + bid + " is at its top level");
            CheckNeeds(next);
            long now = Now;
            bool queued = !instant && next.BuildTime > 0;
            if (queued && _queues.Values.Count(q => q.Type == QueueType.Build) >= MaxBuildQueues)
                throw new GameError(ResultCode.BuildingQueueFull, "both build queues busy");
            Pay(instant ? BuyOut(Cost(next), 5, next.BuildTime) : Cost(next));
            if (queued)
                StartBuildQueue(building, next, now);
            else
                Built(building, next, now);
            return new ResBuildingBuild { Building = building };
        }

        /// <summary>Finishes the building's running queue for currency, or builds / upgrades at once buying what is missing.</summary>
        private IMessage Instant(ReqBuildingSpeedup q)
        {
            if (q.Bid == 0)
                return Build(q.RegionId, q.BuildingId, true);
            var queue = _queues.Values.FirstOrDefault(x => x.Type == QueueType.Build && x.ItemId == q.Bid.ToString());
            if (queue == null)
                return Upgrade(q.Bid, true);
            long now = Now;
            Pay(new Dictionary<ResourceType, long> { { ResourceType.RechargeCurrency, Price(5, (queue.FinishTime - now + 999) / 1000) } });
            queue.FinishTime = now;
            Push(CmdType.PushQueueList, new PushQueueList { QueueInfo = { queue } });
            FinishBuild(queue, now);
            return new ResBuildingBuild { Building = FindBuilding(q.Bid) };
        }

        private void StartBuildQueue(BuildingMsg building, BuildingData target, long now)
        {
            var queue = new QueueInfo
            {
                Qid = NewId().ToString(), Type = QueueType.Build, ItemId = building.Bid.ToString(), Param = target.Id.ToString(),
                StartTime = now, FinishTime = now + target.BuildTime * 1000L, TotalTime = target.BuildTime * 1000L,
                Status = QueueStatus.Busy, ActivePlayerId = _data.PlayerId,
            };
            _queues[long.Parse(queue.Qid)] = queue;
            Push(CmdType.PushQueueList, new PushQueueList { QueueInfo = { queue } });
        }

        private void FinishBuild(QueueInfo queue, long now)
        {
            _queues.Remove(long.Parse(queue.Qid));
            Push(CmdType.PushQueueDel, new PushQueueDel { QueueId = { long.Parse(queue.Qid) } });
            var building = _buildings.Find(b => b.Bid.ToString() == queue.ItemId);
            var target = _t.Get<BuildingData>(int.Parse(queue.Param));
            if (building == null || target == null)
                return;
            Built(building, target, now);
            Push(CmdType.PushBuildingMsg, new PushBuildingMsg { Building = building });
        }

        /// <summary>The building reaches the level row: its output, the player's caps and the level's reward experience.</summary>
        private void Built(BuildingMsg building, BuildingData data, long now)
        {
            Settle(building, now);
            building.BuildingId = data.Id;
            SetProduction(building, data);
            UpdateCaps();
            AddExp(data.RewardExp);
        }

        /// <summary>Takes the building's stock into the player's storage, up to the storage's room; the rest stays.</summary>
        private IMessage Collect(long bid)
        {
            var building = Settle(FindBuilding(bid), Now);
            foreach (var r in building.BuildingResource)
            {
                int room = Math.Max(0, Res(r.ResourceType + (ResourceType.CanMax - ResourceType.Can)) - Res(r.ResourceType));
                int taken = Math.Min(room, r.ResourceValue);
                AddRes(r.ResourceType, taken);
                r.ResourceValue -= taken;
            }
            return new ResBuildingBuild { Building = building };
        }

        private IMessage BuyResource(NotifyBuildingBuyResource q)
        {
            if (q.Type < ResourceType.Can || q.Type > ResourceType.Tombarthite || q.Value <= 0)
                throw new GameError(ResultCode.DataError, "can't buy " + q.Value + " " + q.Type);
            Pay(new Dictionary<ResourceType, long> { { ResourceType.RechargeCurrency, Price((int)q.Type, q.Value) } });
            AddRes(q.Type, q.Value);
            return null;
        }
        #endregion

        #region soldiers and hospital
        private int Arms(int id) => _arms.TryGetValue(id, out int n) ? n : 0;

        private int Troops(ProtoHero hero) => _t.Get<Rank>(hero.Rank)?.Troops ?? int.MaxValue;

        private PushArms ArmsMessage()
        {
            return new PushArms { ArmsInfo = { _arms.Select(a => new ProtoArmsInfo { ArmsId = a.Key, Count = a.Value }) }, ArmsQueue = { _training } };
        }

        private PushHospitalArms HospitalMessage()
        {
            return new PushHospitalArms { ArmsInfo = { _wounded.Where(a => a.Value > 0).Select(a => new ProtoArmsInfo { ArmsId = a.Key, Count = a.Value }) }, ArmsQueue = { _curing } };
        }

        /// <summary>Per unit: the ConsumeType 1 entries (ConsumeValue a resource type, ConsumeCount the amount; 32 is not paid).</summary>
        private static Dictionary<ResourceType, long> TrainCost(ArmsData arms, int count)
        {
            var cost = new Dictionary<ResourceType, long>();
            for (int i = 0; i < arms.ConsumeType.Count && i < arms.ConsumeValue.Count && i < arms.ConsumeCount.Count; i++)
                if (arms.ConsumeType[i] == 1 && arms.ConsumeValue[i] != 32)
                    Add(cost, (ResourceType)arms.ConsumeValue[i], (long)arms.ConsumeCount[i] * count);
            return cost;
        }

        private static Dictionary<ResourceType, long> HealCost(ArmsData arms, int count)
        {
            var cost = new Dictionary<ResourceType, long>();
            for (int i = 0; i < arms.HealConsumeValue.Count && i < arms.HealConsumeCount.Count; i++)
                Add(cost, (ResourceType)arms.HealConsumeValue[i], (long)arms.HealConsumeCount[i] * count);
            return cost;
        }

        private ArmsData ArmsRow(int id) => _t.Get<ArmsData>(id) ?? throw new GameError(ResultCode.ArmsNotFound, "no ArmsData " + id);

        private IMessage Train(ReqArmsProductionApply q)
        {
            var arms = ArmsRow(q.ArmsInfo?.ArmsId ?? 0);
            int count = q.ArmsInfo.Count;
            if (count <= 0)
                throw new GameError(ResultCode.DataError, "train " + count);
            for (int i = 0; i < arms.UnlockCondition.Count && i < arms.UnlockValue.Count; i++)
                if (arms.UnlockCondition[i] == 1 && MaxLevel(arms.UnlockValue[i] / 100) < arms.UnlockValue[i] % 100)
                    throw new GameError(ResultCode.ArmsUnlockError, "arms " + arms.Id + " needs building " + arms.UnlockValue[i]);
            long now = Now, seconds = (long)arms.Time * count;
            if (q.IsGold == 1)
            {
                Pay(BuyOut(TrainCost(arms, count), 7, seconds));
                _arms[arms.Id] = Arms(arms.Id) + count;
                _armsChanged = true;
            }
            else
            {
                Pay(TrainCost(arms, count));
                _training.Add(new ProtoArmsQueue { Id = NewId(), ArmyId = arms.Id, TotalTime = seconds, RemainCalculateTime = seconds, Count = count, BacklogCount = count, SingleTime = arms.Time, Type = QueueType.ArmsBuild, ArmsType = arms.Type });
                UpdateTraining(now);
            }
            return new ResArmsProductionApply { ArmsQueue = { _training }, Des = arms.Name };
        }

        private void UpdateTraining(long now)
        {
            if (RunQueue(_training, now, _arms))
                _armsChanged = true;
            if (RunQueue(_curing, now, _arms))
                _armsChanged = _hospitalChanged = true;
        }

        /// <summary>Queues run one after the other: the head counts down from MarkTime (Traintype 1), the rest wait (0); a finished head's soldiers join the pool.</summary>
        private static bool RunQueue(List<ProtoArmsQueue> queue, long now, SortedDictionary<int, int> pool)
        {
            bool done = false;
            for (long start = now; queue.Count > 0;)
            {
                var head = queue[0];
                if (head.Traintype != 1)
                {
                    head.Traintype = 1;
                    head.Status = QueueStatus.Busy;
                    head.MarkTime = start;
                }
                long remain = head.TotalTime - (now - head.MarkTime) / 1000;
                if (remain > 0)
                {
                    head.RemainCalculateTime = remain;
                    break;
                }
                pool[head.ArmyId] = (pool.TryGetValue(head.ArmyId, out int n) ? n : 0) + head.Count;
                start = head.MarkTime + head.TotalTime * 1000;
                queue.RemoveAt(0);
                done = true;
            }
            foreach (var waiting in queue.Skip(1))
            {
                waiting.Traintype = 0;
                waiting.Status = QueueStatus.Idle;
                waiting.RemainCalculateTime = waiting.TotalTime;
            }
            return done;
        }

        /// <summary>Cancelling gives back the whole cost: soldiers join only when their queue ends.</summary>
        private IMessage CancelTraining(NotifyArmsQueueCancel q)
        {
            var queue = _training.Find(x => x.Id == q.QueueId) ?? throw new GameError(ResultCode.DataError, "no training queue " + q.QueueId);
            foreach (var part in TrainCost(ArmsRow(queue.ArmyId), queue.Count))
                AddRes(part.Key, part.Value);
            _training.Remove(queue);
            UpdateTraining(Now);
            _armsChanged = true;
            return null;
        }

        /// <summary>The hero's soldiers go back to the pool and num of the chosen arms go to the hero, within its rank's Troops (Cost per soldier).</summary>
        private IMessage Deploy(ReqArmsDeploy q)
        {
            var hero = _heroes.Find(h => h.Id == q.HeroId) ?? throw new GameError(ResultCode.DataError, "no hero " + q.HeroId);
            var arms = ArmsRow(q.ArmyId);
            if (_marches.Values.Any(m => m.Heroes.Contains(hero)))
                throw new GameError(ResultCode.DataError, "hero " + q.HeroId + " is marching");
            int available = Arms(arms.Id) + (hero.ArmsId == arms.Id ? hero.ArmsNum : 0);
            if (q.Num < 0 || q.Num > available)
                throw new GameError(ResultCode.DataError, "deploy " + q.Num + " of " + available);
            if ((long)q.Num * Math.Max(1, arms.Cost) > Troops(hero))
                throw new GameError(ResultCode.DataError, "over the hero's troops " + Troops(hero));
            var changed = new List<int> { arms.Id };
            if (hero.ArmsId != 0)
            {
                _arms[hero.ArmsId] = Arms(hero.ArmsId) + hero.ArmsNum;
                changed.Add(hero.ArmsId);
            }
            _arms[arms.Id] = Arms(arms.Id) - q.Num;
            hero.ArmsId = arms.Id;
            hero.ArmsNum = q.Num;
            return new ResArmsDeploy { Heros = hero, ArmsInfo = { changed.Distinct().Select(id => new ProtoArmsInfo { ArmsId = id, Count = Arms(id) }) } };
        }

        private IMessage Dismiss(ReqArmsDimissed q)
        {
            var arms = ArmsRow(q.ArmsInfo?.ArmsId ?? 0);
            if (q.ArmsInfo.Count <= 0 || q.ArmsInfo.Count > Arms(arms.Id))
                throw new GameError(ResultCode.DataError, "dismiss " + q.ArmsInfo.Count + " of " + Arms(arms.Id));
            _arms[arms.Id] = Arms(arms.Id) - q.ArmsInfo.Count;
            return new ResArmsDimissed { ArmsInfo = new ProtoArmsInfo { ArmsId = arms.Id, Count = Arms(arms.Id) } };
        }

        /// <summary>Wounded soldiers heal in queues (HealTime per soldier, HealConsume per soldier), or at once for currency.</summary>
        private IMessage Cure(NotifyCureSoldierApply q)
        {
            var cost = new Dictionary<ResourceType, long>();
            long seconds = 0;
            foreach (var entry in q.ArmsInfo)
            {
                var arms = ArmsRow(entry.ArmsId);
                if (entry.Count <= 0 || entry.Count > (_wounded.TryGetValue(arms.Id, out int n) ? n : 0))
                    throw new GameError(ResultCode.DataError, "heal " + entry.Count + " of arms " + arms.Id);
                foreach (var part in HealCost(arms, entry.Count))
                    Add(cost, part.Key, part.Value);
                seconds += (long)arms.HealTime * entry.Count;
            }
            Pay(q.IsGold == 1 ? BuyOut(cost, 8, seconds) : cost);
            foreach (var entry in q.ArmsInfo)
            {
                _wounded[entry.ArmsId] -= entry.Count;
                if (q.IsGold == 1)
                    _arms[entry.ArmsId] = Arms(entry.ArmsId) + entry.Count;
                else
                {
                    var arms = ArmsRow(entry.ArmsId);
                    _curing.Add(new ProtoArmsQueue { Id = NewId(), ArmyId = arms.Id, TotalTime = (long)arms.HealTime * entry.Count, RemainCalculateTime = (long)arms.HealTime * entry.Count, Count = entry.Count, BacklogCount = entry.Count, SingleTime = arms.HealTime, Type = QueueType.CureSolider, ArmsType = arms.Type });
                }
            }
            UpdateTraining(Now);
            _hospitalChanged = true;
            _armsChanged |= q.IsGold == 1;
            return null;
        }
        #endregion

        #region items, speed-ups, lottery
        private void GiveItem(int itemId, int count)
        {
            var item = _items.Find(i => i.ItemId == itemId);
            if (item == null)
                _items.Add(item = new ProtoItem { Id = NewId(), ItemId = itemId, GainTime = Now / 1000, IsNew = 1 });
            item.Count += count;
            _changedItems[item.Id] = item;
        }

        /// <summary>Uses count of the player's item (by its own id); the last one leaves the bag (pushed with count 0).</summary>
        private Item TakeItem(long id, int count)
        {
            var item = _items.Find(i => i.Id == id) ?? throw new GameError(ResultCode.DataError, "no item " + id);
            if (count <= 0 || count > item.Count)
                throw new GameError(ResultCode.DataError, "use " + count + " of " + item.Count);
            var row = _t.Get<Item>(item.ItemId) ?? throw new GameError(ResultCode.DataError, "no Item " + item.ItemId);
            item.Count -= count;
            if (item.Count == 0)
                _items.Remove(item);
            _changedItems[item.Id] = item;
            return row;
        }

        /// <summary>Resource items (Behavior ResourceItem) give Param2 of resource type Param1 each.</summary>
        private IMessage UseItem(NotifyUseItem q)
        {
            var item = _items.Find(i => i.Id == q.Id);
            if (item == null || _t.Get<Item>(item.ItemId)?.Behavior != "ResourceItem")
                throw new GameError(ResultCode.DataError, "item " + q.Id + " is no resource item");
            var row = TakeItem(q.Id, q.Count);
            AddRes((ResourceType)row.Param1, (long)row.Param2 * q.Count);
            return null;
        }

        /// <summary>Shortens a build, march, training or healing queue: free in its last minutes, for currency, or by speed items (Param3 seconds each).</summary>
        private IMessage SpeedUp(NotifySpeedQueue q)
        {
            long now = Now;
            var type = (QueueType)q.QueueType;
            _queues.TryGetValue(q.QueueId, out var queue);
            var arms = type == QueueType.ArmsBuild ? _training : type == QueueType.CureSolider ? _curing : null;
            UpdateTraining(now);
            var entry = arms?.Find(x => x.Id == q.QueueId);
            if (arms == null ? queue == null : entry == null)
                throw new GameError(ResultCode.DataError, "no " + type + " queue " + q.QueueId);
            long remain = entry == null ? (queue.FinishTime - now + 999) / 1000 : entry.Traintype == 1 ? entry.RemainCalculateTime : entry.TotalTime;
            int speedKind = type == QueueType.ArmsBuild ? 3 : type == QueueType.CureSolider ? 4 : type == QueueType.Build ? 1 : 5;
            long cut;
            if (q.IsFree == 1)
            {
                if (remain > FreeSpeedupSeconds)
                    throw new GameError(ResultCode.DataError, remain + " s left, free only in the last " + FreeSpeedupSeconds);
                cut = remain;
            }
            else if (q.IsUseCurrency == 1)
            {
                Pay(new Dictionary<ResourceType, long> { { ResourceType.RechargeCurrency, Price(speedKind == 3 ? 7 : speedKind == 4 ? 8 : 5, remain) } });
                cut = remain;
            }
            else
            {
                var row = _t.Get<Item>(_items.Find(i => i.Id == q.ItemId)?.ItemId ?? 0);
                if (row == null || row.Behavior != "SpeedItem" || (row.Param1 != speedKind && row.Param1 != 6))
                    throw new GameError(ResultCode.DataError, "item " + q.ItemId + " doesn't speed up a " + type + " queue");
                TakeItem(q.ItemId, Math.Max(1, q.Num));
                cut = (long)row.Param3 * Math.Max(1, q.Num);
            }
            if (entry == null)
            {
                queue.FinishTime -= Math.Min(cut, remain) * 1000;
                Push(CmdType.PushQueueList, new PushQueueList { QueueInfo = { queue } });
                TickCity(now);
                TickMarches(now);
            }
            else
            {
                if (entry.Traintype == 1)
                    entry.MarkTime -= Math.Min(cut, remain) * 1000;
                else
                    entry.TotalTime -= Math.Min(cut, remain);
                UpdateTraining(now);
                _armsChanged = true;
                _hospitalChanged |= type == QueueType.CureSolider;
            }
            return null;
        }

        /// <summary>What a lottery pool gives: the items that have a use (Behavior), rarer ones less often.</summary>
        private List<Item> PoolItems()
        {
            var items = _t.All<Item>().Where(i => !string.IsNullOrEmpty(i.Behavior)).OrderBy(i => i.Sort).ThenBy(i => i.Id).ToList();
            return items.Count > 0 ? items : _t.All<Item>().ToList();
        }

        private IMessage RecruitPanel(ReqOpenRecruitPanel q)
        {
            var pool = _t.Get<LuckyCost>(q.PondId) ?? throw new GameError(ResultCode.DataError, "no LuckyCost " + q.PondId);
            long next = _nextFreeDraw.TryGetValue(pool.Id, out long t) ? t : 0;
            return new ResOpenRecruitPanel { ItemId = { PoolItems().Select(i => i.Id) }, IsHasFreeTime = 1, NextFreeTime = (int)(next / 1000) };
        }

        /// <summary>Times 1: one draw (free once a day), Times 2: ten draws; paid in resource CostType.</summary>
        private IMessage Lottery(ReqItemLottery q)
        {
            var pool = _t.Get<LuckyCost>(q.LotteryPoolId) ?? throw new GameError(ResultCode.DataError, "no LuckyCost " + q.LotteryPoolId);
            var items = PoolItems();
            if (items.Count == 0)
                throw new GameError(ResultCode.DataError, "no items to draw");
            int draws = q.Times == 2 ? 10 : 1;
            long now = Now;
            bool free = draws == 1 && now >= (_nextFreeDraw.TryGetValue(pool.Id, out long t) ? t : 0);
            if (free)
                _nextFreeDraw[pool.Id] = now + LotteryFreeHours * 3600000L;
            else
                Pay(new Dictionary<ResourceType, long> { { (ResourceType)pool.CostType, draws == 1 ? pool.CostValue : pool.CostValue10 } });
            var result = new ResItemLottery();
            int total = items.Sum(Weight);
            for (int i = 0; i < draws; i++)
            {
                int pick = _random.Next(total);
                var item = items.First(x => (pick -= Weight(x)) < 0);
                GiveItem(item.Id, 1);
                result.LotteryItemInfo.Add(new ResItemLottery.Types.LotteryItemInfo { ItemId = item.Id, ItemNum = 1, Mark = item.Rare >= 4 ? 1 : 0 });
            }
            return result;
        }

        private static int Weight(Item item) => 1 << Math.Clamp(5 - item.Rare, 0, 5);
        #endregion
    }
}
