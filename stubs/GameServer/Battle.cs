// Stand-in for the game's server: PVE levels, formations, marches and the PVP battles they start (the client fights them and uploads the result), battle mails and replays.
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using Newtonsoft.Json;
using UFramework;
using CmdType = Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType;
using ResultCode = Com.Albetro.Cod.Protocol.CmdWrapper.Types.ResultCode;

namespace GameServer
{
    public sealed partial class Game
    {
        private const int BattleWaitSeconds = 60;
        private readonly List<ProtoPve> _pves = new List<ProtoPve>();
        private readonly Dictionary<int, int> _bestTimes = new Dictionary<int, int>();
        private readonly List<RectInfoList> _formations = new List<RectInfoList>();
        private readonly List<ProtoMailInfo> _mails = new List<ProtoMailInfo>();
        private readonly Dictionary<long, March> _marches = new Dictionary<long, March>();
        private readonly Dictionary<string, Battle> _battles = new Dictionary<string, Battle>();
        private PveRun _pve;

        private sealed class PveRun
        {
            public int Scene;
            public string Token;
            public List<ProtoHero> Heroes;
        }

        private sealed class March
        {
            public QueueInfo Queue;
            public List<ProtoHero> Heroes;
            public long Travel;
            public Dictionary<ResourceType, long> Carried = new Dictionary<ResourceType, long>();
        }

        private sealed class Battle
        {
            public PushPvpStart Start;
            public March March;
            public WorldPoint Target;
            public Dictionary<long, ProtoHero> RedHeroes = new Dictionary<long, ProtoHero>();
            public bool Resolved;
        }

        private void RouteBattle()
        {
            On(CmdType.ReqPveBegin, CmdType.ResPveBegin, ReqPveBegin.Parser, PveBegin);
            On(CmdType.ReqPveEnd, CmdType.ResPveEnd, ReqPveEnd.Parser, PveEnd);
            On(CmdType.ReqFormationInfo, CmdType.ResFormationInfo, ReqFormationInfo.Parser, q => new ResFormationInfo { RectInfoList = { _formations } });
            On(CmdType.NotifyFormationChange, CmdType.Unused, NotifyFormationChange.Parser, SaveFormation);
            On(CmdType.ReqMarchStart, CmdType.ReqMarchStart, ReqMarchStart.Parser, MarchStart);
            On(CmdType.NotifyPvpInfoUpload, CmdType.Unused, NotifyPvpInfoUpload.Parser, PvpResult);
            // The client reads the reply as PushPvpStart (ResPvpReplay's fields and the battle id).
            On(CmdType.ReqPvpReplay, CmdType.ResPvpReplay, ReqPvpReplay.Parser,
                q => _battles.TryGetValue(q.BattleId, out var b) ? b.Start : throw new GameError(ResultCode.DataError, "no battle " + q.BattleId));
        }

        #region PVE
        /// <summary>Opens a level (the one before it passed), takes its energy (Point) and hands out a token for the end.</summary>
        private IMessage PveBegin(ReqPveBegin q)
        {
            var scene = _t.Get<PveScene>(q.Id) ?? throw new GameError(ResultCode.PveLevelIdError, "no PveScene " + q.Id);
            if (_t.Get<PveScene>(q.Id - 1) != null && !_pves.Any(p => p.Id == q.Id - 1 && p.Status))
                throw new GameError(ResultCode.PvePreLevelNotOpen, "level " + (q.Id - 1) + " not passed");
            var heroes = q.HeroIds.Select(k => _heroes.Find(h => h.KeyId == k) ?? throw new GameError(ResultCode.PveHeroError, "no hero " + k)).ToList();
            if (heroes.Select(h => h.Id).Distinct().Count() != heroes.Count)
                throw new GameError(ResultCode.PveHeroError, "a hero twice");
            Pay(new Dictionary<ResourceType, long> { { ResourceType.Point, scene.Point } });
            _pve = new PveRun { Scene = q.Id, Token = Guid.NewGuid().ToString("N"), Heroes = heroes };
            return new ResPveBegin { Id = q.Id, Token = _pve.Token, Heros = { heroes } };
        }

        /// <summary>A pass gives the level's rewards (RewardResource: can, steel; RewardItem/Count; PlayerExp; HeroExp to each hero) and records its stars.</summary>
        private IMessage PveEnd(ReqPveEnd q)
        {
            var run = _pve ?? throw new GameError(ResultCode.PveNotReqBegin, "no level begun");
            if (q.Token != run.Token || q.Id != run.Scene)
                throw new GameError(ResultCode.PveTokenError, "token or level doesn't match");
            _pve = null;
            var scene = _t.Get<PveScene>(q.Id);
            var res = new ResPveEnd { Id = q.Id, IsPass = q.IsPass, UsedTime = q.UsedTime, HerosBefore = { run.Heroes.Select(h => h.Clone()) } };
            res.ConditionTypes.AddRange(q.ConditionTypes.Where(c => scene.FullStarConditionType.Contains(c)).Distinct());
            var record = _pves.Find(p => p.Id == q.Id);
            if (record == null)
                _pves.Add(record = new ProtoPve { Id = q.Id });
            if (q.IsPass)
            {
                for (int i = 0; i < scene.RewardResource.Count && i < 4; i++)
                    Gain(res, ResourceType.Can + i, scene.RewardResource[i]);
                for (int i = 0; i < scene.RewardItem.Count && i < scene.RewardItemCount.Count; i++)
                {
                    GiveItem(scene.RewardItem[i], scene.RewardItemCount[i]);
                    res.Items.Add(new ProtoItem { ItemId = scene.RewardItem[i], Count = scene.RewardItemCount[i] });
                }
                res.Resource.Add(new ResourceMsg { Type = ResourceType.Exp, Count = scene.PlayerExp });
                AddExp(scene.PlayerExp);
                foreach (var hero in run.Heroes)
                    HeroExp(hero, scene.HeroExp);
                Push(CmdType.PushHerosMsg, new PushHerosMsg { Heros = { run.Heroes } });
                record.Status = true;
                foreach (int c in res.ConditionTypes)
                    if (!record.ConditionTypes.Contains(c))
                        record.ConditionTypes.Add(c);
                res.IsNewRecord = !_bestTimes.TryGetValue(q.Id, out int best) || q.UsedTime < best;
                if (res.IsNewRecord)
                    _bestTimes[q.Id] = q.UsedTime;
            }
            res.HerosAfter.AddRange(run.Heroes);
            res.PveInfo = record;
            return res;
        }

        private void Gain(ResPveEnd res, ResourceType type, int value)
        {
            AddRes(type, value);
            res.Resource.Add(new ResourceMsg { Type = type, Count = value });
        }

        /// <summary>HeroLevelData(level + 1).HeroExp is what a hero needs to leave its level.</summary>
        private void HeroExp(ProtoHero hero, int exp)
        {
            hero.Exp += exp;
            HeroLevelData next;
            while ((next = _t.Get<HeroLevelData>(hero.Level + 1)) != null && next.HeroExp > 0 && hero.Exp >= next.HeroExp)
            {
                hero.Exp -= next.HeroExp;
                hero.Level++;
            }
        }
        #endregion

        #region formations and marches
        private IMessage SaveFormation(NotifyFormationChange q)
        {
            var list = q.RectInfoList ?? throw new GameError(ResultCode.DataError, "no formation");
            foreach (var rect in list.RectInfos)
                if (!_heroes.Any(h => h.Id == rect.HeroId))
                    throw new GameError(ResultCode.DataError, "no hero " + rect.HeroId);
            _formations.RemoveAll(f => f.Type == list.Type && f.Index == list.Index);
            _formations.Add(list);
            return null;
        }

        /// <summary>Sends the formation's heroes (with their soldiers) to a tile: attack a monster, or collect from / station on a resource point.</summary>
        private IMessage MarchStart(ReqMarchStart q)
        {
            var to = q.To ?? throw new GameError(ResultCode.QueueMarchTargetError, "no target");
            var target = PointAt(to.X, to.Z);
            bool attack = q.MarchType == MarchType.Attack;
            if (attack ? target == null || target.HostUUID == _data.PlayerId : target?.Type != WorldPoint.Types.WorldPointType.Resource)
                throw new GameError(ResultCode.QueueMarchTargetError, "nothing to " + q.MarchType + " at " + to);
            var rects = q.RectInfos.Count > 0 ? q.RectInfos.ToList() : _formations.Find(f => f.Type == 1 && f.Index == q.FormationIndex)?.RectInfos.ToList() ?? new List<RectInfo>();
            var busy = new HashSet<ProtoHero>(_marches.Values.SelectMany(m => m.Heroes));
            var heroes = rects.Select(r => _heroes.Find(h => h.Id == r.HeroId)).Where(h => h != null && h.ArmsNum > 0).Distinct().ToList();
            if (heroes.Count == 0 || heroes.Any(busy.Contains))
                throw new GameError(ResultCode.ArmsNotFound, heroes.Count == 0 ? "no hero with soldiers in the formation" : "a hero is already marching");
            long now = Now, id = NewId();
            long travel = Math.Max(1000L, (long)(Math.Sqrt(Sq(to.X - HomeX) + Sq(to.Z - HomeZ)) * _s.MarchSecondsPerTile * 1000));
            var queue = new QueueInfo
            {
                Qid = id.ToString(), Type = QueueType.March, ItemId = q.FormationIndex.ToString(), StartTime = now, FinishTime = now + travel, TotalTime = travel,
                Status = QueueStatus.Busy, ActivePlayerId = _data.PlayerId, PassivePlayerId = target.HostUUID,
                MarchQueue = new QueueInfo.Types.MarchQueueMsg
                {
                    UUID = id, State = QueueInfo.Types.MarchQueueMsg.Types.MarchState.GoOut, From = _data.Coord, To = to, MType = q.MarchType, SponsorId = _data.PlayerId,
                    MarchAction = !attack ? (q.MarchType == MarchType.Collect ? MarchAction.Collect : MarchAction.Station)
                        : target.Type == WorldPoint.Types.WorldPointType.Monster ? MarchAction.Monster
                        : target.Type == WorldPoint.Types.WorldPointType.Resource ? MarchAction.ResourceField : MarchAction.Player,
                },
            };
            _queues[id] = queue;
            _marches[id] = new March { Queue = queue, Heroes = heroes, Travel = travel };
            Push(CmdType.PushQueueList, new PushQueueList { QueueInfo = { queue } });
            return null;
        }

        private static double Sq(double v) => v * v;

        private void TickMarches(long now)
        {
            foreach (var march in _marches.Values.Where(m => m.Queue.FinishTime <= now).ToList())
            {
                var state = march.Queue.MarchQueue.State;
                if (state == QueueInfo.Types.MarchQueueMsg.Types.MarchState.GoBack)
                {
                    foreach (var part in march.Carried)
                        AddRes(part.Key, part.Value);
                    _marches.Remove(march.Queue.MarchQueue.UUID);
                    _queues.Remove(march.Queue.MarchQueue.UUID);
                    Push(CmdType.PushQueueDel, new PushQueueDel { QueueId = { march.Queue.MarchQueue.UUID } });
                }
                else if (state == QueueInfo.Types.MarchQueueMsg.Types.MarchState.MarchBattle)
                    GoBack(march, now);
                else
                    Arrive(march, now);
            }
        }

        private void Arrive(March march, long now)
        {
            var to = march.Queue.MarchQueue.To;
            var target = PointAt(to.X, to.Z);
            switch (march.Queue.MarchQueue.MType)
            {
                case MarchType.Attack when target != null:
                    StartBattle(march, target, now);
                    return;
                case MarchType.Collect when target?.ResourceField != null:
                    var field = _t.Get<ResourceField>(target.ResourceField.ResourceFieldId);
                    if (field != null)
                        foreach (var type in FieldResources(field))
                            Add(march.Carried, type, field.Harvest);
                    break;
                case MarchType.Station when target?.ResourceField != null:
                    Claim(target, march.Queue.ItemId, now);
                    break;
            }
            GoBack(march, now);
        }

        private void GoBack(March march, long now)
        {
            var queue = march.Queue;
            queue.MarchQueue.State = QueueInfo.Types.MarchQueueMsg.Types.MarchState.GoBack;
            queue.StartTime = now;
            queue.FinishTime = now + march.Travel;
            queue.TotalTime = march.Travel;
            Push(CmdType.PushQueueList, new PushQueueList { QueueInfo = { queue } });
        }
        #endregion

        #region PVP
        /// <summary>Red: the marching heroes with their soldiers, in a column; blue: the target's EnemySet row (a camp's row, a monster's id, else the first row), Position in 30-unit cells.</summary>
        private void StartBattle(March march, WorldPoint target, long now)
        {
            var start = new PushPvpStart
            {
                BattleId = NewId().ToString(),
                Red = new PvpPlayerConfig { Uid = _data.PlayerId, PlayerName = _data.NickName, Level = _data.Level },
                Blue = new PvpPlayerConfig { Uid = target.UUID, PlayerName = TargetName(target), Level = 1 },
            };
            var battle = new Battle { Start = start, March = march, Target = target };
            long uid = 0;
            var reds = march.Heroes.Where(h => h.ArmsNum > 0 && _t.Get<ArmsData>(h.ArmsId) != null).ToList();
            foreach (var hero in reds)
            {
                AddArmy(start, ++uid, true, _t.Get<ArmsData>(hero.ArmsId), hero.ArmsNum, hero.TypeId, -40, (int)(uid - 1) * 30 - (reds.Count - 1) * 15);
                battle.RedHeroes[uid] = hero;
            }
            var enemy = _t.Get<EnemySet>(_camps.TryGetValue(target.UUID, out int camp) ? camp : target.MonsterMsg?.MonsterId ?? 0) ?? _t.All<EnemySet>().FirstOrDefault();
            for (int i = 0; enemy != null && i < enemy.ArmyTypeId.Count && i < enemy.ArmyQuantity.Count; i++)
                if (_t.Get<ArmsData>(enemy.ArmyTypeId[i]) is ArmsData arms)
                    AddArmy(start, ++uid, false, arms, enemy.ArmyQuantity[i], i < enemy.HeroId.Count ? enemy.HeroId[i] : 0,
                        40 + 30 * (i < enemy.PositionX.Count ? enemy.PositionX[i] : 0), 30 * (i < enemy.PositionY.Count ? enemy.PositionY[i] : i));
            _battles[start.BattleId] = battle;
            if (start.Reds.Count == 0 || start.Blues.Count == 0)
            {
                // No fight: the side with soldiers wins at once.
                var result = new NotifyPvpInfoUpload { BattleId = start.BattleId, WinId = start.Blues.Count == 0 ? _data.PlayerId : target.UUID };
                PvpResult(result);
                return;
            }
            march.Queue.MarchQueue.State = QueueInfo.Types.MarchQueueMsg.Types.MarchState.MarchBattle;
            march.Queue.FinishTime = now + BattleWaitSeconds * 1000L;
            Push(CmdType.PushQueueList, new PushQueueList { QueueInfo = { march.Queue } });
            Push(CmdType.PushPvpStart, start);
        }

        /// <summary>One army: its arms row's figures, the soldiers as its size, the hero's PVP skills and heroic/command.</summary>
        private void AddArmy(PushPvpStart start, long uid, bool red, ArmsData arms, int size, int heroId, int x, int z)
        {
            var hero = _t.Get<HeroList>(heroId);
            var army = new ProtoArmy
            {
                Id = arms.Id, Name = arms.Name, Arm = arms.Type, AT = arms.AttackType, AtkToGround = arms.GroundAttack, AtkToAir = arms.AirAttack, Size = size,
                HpPerUnit = arms.HP, ECount = Math.Max(1, arms.Bear), Def = arms.Defen, Speed = arms.MoveSpeed, Cd = arms.AttackSpeed, Range = arms.AttackDistance,
                FormationId = arms.Formation, PSpeed = arms.TrajectorySpeed, TargetSelect = arms.Target, DamageType = arms.DamageType, ArmorType = arms.ArmorType,
                Hit = arms.Hit, Dodge = arms.Dodge, CritRate = arms.CritRate, AntiCritRate = arms.AntiCritRate, HeroId = heroId,
                Command = (int)(hero?.BaseCommand ?? 0), Brave = (int)(hero?.BaseHeroic ?? 0),
            };
            if (hero != null)
                army.HeroSkill.AddRange(hero.PVPSkillId.Where(s => _t.Get<PVPSkill>(s) != null));
            start.ProtoArmys[uid] = army;
            start.ProtoTransforms[uid] = new ProtoTransform { PosX = x, PosZ = z, PosD = red ? 1 : -1 };
            (red ? start.Reds : start.Blues).Add(new ProtoInputArmy { Uid = uid, EntranceId = uid, ArmyConfigId = uid });
        }

        /// <summary>The client's result: red losses leave the heroes (DeathRate % die, the rest go to the hospital while it has room), a won target is taken, a mail reports it, the march returns.</summary>
        private IMessage PvpResult(NotifyPvpInfoUpload q)
        {
            if (!_battles.TryGetValue(q.BattleId, out var battle) || battle.Resolved)
                throw new GameError(ResultCode.DataError, "no open battle " + q.BattleId);
            battle.Resolved = true;
            bool won = q.WinId == _data.PlayerId;
            var ours = won ? q.WinerLoss : q.LoserLoss;
            int room = Math.Max(0, Res(ResourceType.WoundedSoldierMax) - _wounded.Values.Sum() - _curing.Sum(c => c.Count));
            foreach (var damage in ours)
            {
                if (!battle.RedHeroes.TryGetValue(damage.ArmyId, out var hero))
                    continue;
                int loss = Math.Clamp(damage.Loss, 0, hero.ArmsNum);
                int hurt = Math.Min(room, loss - loss * (_t.Get<ArmsData>(hero.ArmsId)?.DeathRate ?? 100) / 100);
                hero.ArmsNum -= loss;
                room -= hurt;
                _wounded[hero.ArmsId] = (_wounded.TryGetValue(hero.ArmsId, out int n) ? n : 0) + hurt;
            }
            if (ours.Count > 0)
            {
                Push(CmdType.PushHerosMsg, new PushHerosMsg { Heros = { battle.RedHeroes.Values } });
                _hospitalChanged = true;
            }
            long now = Now;
            var target = battle.Target;
            if (won && target.Type == WorldPoint.Types.WorldPointType.Monster)
                RemovePoint(target);
            else if (won && target.Type == WorldPoint.Types.WorldPointType.Resource)
                Claim(target, battle.March.Queue.ItemId, now);
            Mail(battle, q, won, now);
            if (battle.March.Queue.MarchQueue.State == QueueInfo.Types.MarchQueueMsg.Types.MarchState.MarchBattle)
                GoBack(battle.March, now);
            return null;
        }

        private void Mail(Battle battle, NotifyPvpInfoUpload q, bool won, long now)
        {
            var to = battle.March.Queue.MarchQueue.To;
            object Side(bool red, bool win) => new
            {
                id = red ? _data.PlayerId : battle.Target.UUID, name = red ? _data.NickName : TargetName(battle.Target), type = red ? 0 : 1, win,
                x = red ? _data.Coord.X : to.X, y = red ? _data.Coord.Z : to.Z,
                armys = (red == won ? q.WinerLoss : q.LoserLoss).Select(d => new { id = d.ArmyConfigId, loss = d.Loss, total = d.Total }),
            };
            var mail = new ProtoMailInfo
            {
                Id = NewId().ToString(), Title = won ? "Victory" : "Defeat", RecTime = now, State = MailState.Unread, Type = MailType.Battle,
                SubType = ProtoMailInfo.Types.MailSubType.Pvp, TileCoordinate = to, Sender = "System", ContentType = ProtoMailInfo.Types.ContentType.Origin,
                Content = JsonConvert.SerializeObject(new { reportId = q.BattleId, players = new[] { Side(true, won), Side(false, !won) } }),
            };
            _mails.Add(mail);
            Push(CmdType.PushMailInfo, new PushMailInfo { MailInfo = { mail } });
        }
        #endregion
    }
}
