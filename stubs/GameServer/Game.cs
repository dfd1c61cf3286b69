// Stand-in for the game's server: the one player's state, the routes of the client's commands and the pushes that follow them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using Newtonsoft.Json;
using UFramework;
using CmdType = Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType;
using ResultCode = Com.Albetro.Cod.Protocol.CmdWrapper.Types.ResultCode;

namespace GameServer
{
    /// <summary>A request the rules refuse; the reply carries the code and no data.</summary>
    public sealed class GameError : Exception
    {
        public readonly ResultCode Code;

        public GameError(ResultCode code, string why) : base(why)
        {
            Code = code;
        }
    }

    public sealed partial class Game
    {
        private const int BaseStorage = 200000, BasePopulation = 1000, BaseWounded = 2000;
        private const int PointRegenSeconds = 360, FreeSpeedupSeconds = 300;

        private readonly object _sync = new object();
        private readonly Tables _t;
        private readonly Settings _s;
        private readonly Dictionary<CmdType, Route> _routes = new Dictionary<CmdType, Route>();
        private readonly List<CmdWrapper> _pushes = new List<CmdWrapper>();
        private readonly Random _random = new Random();
        private Session _session;
        private long _lastId = 1000;
        private long _pointClock;

        private ProtoPlayerData _data;
        private int _guideId;
        private bool _playerChanged, _resourcesChanged, _armsChanged, _hospitalChanged;
        private readonly Dictionary<long, ProtoItem> _changedItems = new Dictionary<long, ProtoItem>();

        private sealed class Route
        {
            public CmdType Reply;
            public Func<ByteString, IMessage> Handle;
        }

        public Game(Tables tables, Settings settings)
        {
            _t = tables;
            _s = settings;
            On(CmdType.ReqLogin, CmdType.ResLogin, ReqLogin.Parser, Login);
            On(CmdType.ReqHeartBeat, CmdType.ResHeartBeat, ReqHeartBeat.Parser, q => new ResHeartBeat { Id = q.Id });
            On(CmdType.NotifyGuideInfo, CmdType.Unused, NotifyGuideInfo.Parser, q => { _guideId = Math.Max(_guideId, q.GuideId); return null; });
            RouteCity();
            RouteBattle();
            RouteWorld();
        }

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        private long NewId() => ++_lastId;

        /// <summary>A request's reply has the type given here and the request's number; a notify (Unused) has none.</summary>
        private void On<T>(CmdType request, CmdType reply, MessageParser<T> parser, Func<T, IMessage> handle) where T : IMessage<T>
        {
            _routes[request] = new Route { Reply = reply, Handle = data => handle(parser.ParseFrom(data)) };
        }

        public void Handle(Session session, CmdWrapper request)
        {
            lock (_sync)
            {
                if (request.CmdType == CmdType.ReqLogin && session != _session)
                {
                    _session?.Close();
                    _session = session;
                }
                CmdWrapper reply = null;
                if (session != _session || (_data == null && request.CmdType != CmdType.ReqLogin))
                    reply = Error(request, CmdType.Unused, ResultCode.ResultPlayerError);
                else if (!_routes.TryGetValue(request.CmdType, out var route))
                {
                    Console.WriteLine("no route for " + request.CmdType);
                    reply = Error(request, CmdType.Unused, ResultCode.DataError);
                }
                else
                {
                    try
                    {
                        var body = route.Handle(request.CmdData);
                        if (request.CmdNumber > 0)
                            reply = new CmdWrapper { CmdType = route.Reply, CmdNumber = request.CmdNumber, CmdData = body == null ? ByteString.Empty : body.ToByteString() };
                    }
                    catch (Exception e)
                    {
                        var code = (e as GameError)?.Code ?? ResultCode.DataError;
                        Console.WriteLine(request.CmdType + " refused: " + code + " (" + (e is GameError ? e.Message : e.ToString()) + ")");
                        _pushes.Clear();
                        reply = Error(request, route.Reply, code);
                    }
                }
                if (reply != null)
                    session.Send(reply);
                Flush();
            }
        }

        private static CmdWrapper Error(CmdWrapper request, CmdType type, ResultCode code)
        {
            return new CmdWrapper { CmdType = type == CmdType.Unused ? request.CmdType : type, CmdNumber = request.CmdNumber, ResultCode = code };
        }

        /// <summary>The clock: finishes queues and marches, refills energy.</summary>
        public void Tick()
        {
            lock (_sync)
            {
                if (_data == null)
                    return;
                long now = Now;
                try
                {
                    TickCity(now);
                    TickMarches(now);
                }
                catch (Exception e)
                {
                    Console.WriteLine("tick failed: " + e);
                }
                int pointMax = Res(ResourceType.PointMax);
                while (now - _pointClock >= PointRegenSeconds * 1000L)
                {
                    _pointClock += PointRegenSeconds * 1000L;
                    if (Res(ResourceType.Point) < pointMax)
                        AddRes(ResourceType.Point, 1);
                }
                Flush();
            }
        }

        private void Push(CmdType type, IMessage message)
        {
            _pushes.Add(new CmdWrapper { CmdType = type, CmdData = message.ToByteString() });
        }

        /// <summary>Sends the pushes of this step, and one push for each kind of state it changed.</summary>
        private void Flush()
        {
            if (_data != null)
            {
                if (_playerChanged)
                    Push(CmdType.PushPlayerData, new PushPlayerData { Data = _data });
                if (_resourcesChanged)
                    Push(CmdType.PushResource, new PushResource { Resource = { _data.Resources } });
                if (_changedItems.Count > 0)
                    Push(CmdType.PushUserItems, new PushUserItems { Items = { _changedItems.Values } });
                if (_armsChanged)
                    Push(CmdType.PushArms, ArmsMessage());
                if (_hospitalChanged)
                    Push(CmdType.PushHospitalArms, HospitalMessage());
            }
            _playerChanged = _resourcesChanged = _armsChanged = _hospitalChanged = false;
            _changedItems.Clear();
            if (_session != null && !_session.Closed)
                foreach (var push in _pushes)
                    _session.Send(push);
            _pushes.Clear();
        }

        #region login
        private IMessage Login(ReqLogin q)
        {
            if (_data == null)
                CreatePlayer(q.DeviceId ?? string.Empty);
            Console.WriteLine("login: device " + q.DeviceId + ", " + q.Os + " " + q.AppVersion + " -> player " + _data.PlayerId);
            _viewport.Clear();
            long now = Now;
            UpdateTraining(now);
            var info = new ResPlayerInfo { Data = _data, Heros = { _heroes }, Items = { _items }, Building = { _buildings.Select(b => Settle(b, now)) }, Pves = { _pves }, ResourceField = { _fields.Select(f => FieldState(f, now)) } };
            // The client takes these only after ResLogin: it registers its handlers when the login reply arrives.
            _armsChanged = _hospitalChanged = true;
            Push(CmdType.PushGuideInfo, new PushGuideInfo { GuideId = _guideId });
            if (_queues.Count > 0)
                Push(CmdType.PushQueueList, new PushQueueList { QueueInfo = { _queues.Values } });
            if (_mails.Count > 0)
                Push(CmdType.PushMailInfo, new PushMailInfo { MailInfo = { _mails } });
            return new ResLogin { PlayerId = _data.PlayerId, PlayerName = _data.NickName, Time = now, PlayerInfo = info, UpdateStatus = ResLogin.Types.UpdateStatus.Normal };
        }

        /// <summary>What a new player owns (start.json): resources by ResourceType name, building level rows, heroes (HeroData id, arms, soldiers), arms, items and wounded soldiers by id.</summary>
        private sealed class Start
        {
            public Dictionary<string, int> Resources = new Dictionary<string, int>();
            public List<int> Buildings = new List<int>();
            public List<StartHero> Heroes = new List<StartHero>();
            public Dictionary<int, int> Arms = new Dictionary<int, int>(), Items = new Dictionary<int, int>();
            public Dictionary<int, int> Wounded = new Dictionary<int, int>();
        }

        private sealed class StartHero
        {
            public int Id { get; set; }
            public int Arms { get; set; }
            public int Num { get; set; }
        }

        private void CreatePlayer(string deviceId)
        {
            uint hash = 2166136261;
            foreach (char c in deviceId)
                hash = (hash ^ c) * 16777619;
            _data = new ProtoPlayerData
            {
                PlayerId = 100000 + hash % 900000, NickName = "Commander" + (hash % 10000).ToString("D4"), Icon = "default",
                Level = 1, RankLevel = 1, Formation = 1, Coord = new TileCoordinate { X = HomeX, Z = HomeZ },
            };
            var start = JsonConvert.DeserializeObject<Start>(File.ReadAllText(_s.StartFile));
            foreach (var type in new[] { ResourceType.Can, ResourceType.Steel, ResourceType.Oil, ResourceType.Tombarthite, ResourceType.Gold, ResourceType.Exp, ResourceType.GameCurrency, ResourceType.RechargeCurrency })
                ResEntry(type).Count = start.Resources.TryGetValue(type.ToString(), out int amount) ? amount : 0;
            long now = Now;
            foreach (int id in start.Buildings)
                if (Known<BuildingData>(id))
                    _buildings.Add(NewBuilding(_t.Get<BuildingData>(id), now));
            foreach (var pair in start.Arms.Where(a => Known<ArmsData>(a.Key)))
                _arms[pair.Key] = pair.Value;
            foreach (var pair in start.Wounded.Where(a => Known<ArmsData>(a.Key)))
                _wounded[pair.Key] = pair.Value;
            foreach (var h in start.Heroes.Where(h => Known<HeroData>(h.Id)))
            {
                var data = _t.Get<HeroData>(h.Id);
                var list = _t.Get<HeroList>(data.TypeId);
                _heroes.Add(new ProtoHero
                {
                    TypeId = data.TypeId, Id = data.Id, Hp = data.Health, Level = 1, Rank = 1, Star = Math.Max(1, list?.StarMin ?? 1), KeyId = NewId(),
                    ArmsId = Known<ArmsData>(h.Arms) ? h.Arms : 0, ArmsNum = Known<ArmsData>(h.Arms) ? h.Num : 0,
                });
            }
            foreach (var pair in start.Items.Where(i => Known<Item>(i.Key)))
                GiveItem(pair.Key, pair.Value);
            _changedItems.Clear();
            UpdateCaps();
            ResEntry(ResourceType.Population).Count = Res(ResourceType.PopulationMax);
            ResEntry(ResourceType.Point).Count = Res(ResourceType.PointMax);
            _pointClock = now;
            CreateWorld();
        }

        private bool Known<T>(int id) where T : class
        {
            if (_t.Get<T>(id) != null)
                return true;
            Console.WriteLine("start: no " + typeof(T).Name + " " + id + ", left out");
            return false;
        }
        #endregion

        #region resources
        private ResourceMsg ResEntry(ResourceType type)
        {
            foreach (var entry in _data.Resources)
                if (entry.Type == type)
                    return entry;
            var added = new ResourceMsg { Type = type };
            _data.Resources.Add(added);
            return added;
        }

        private int Res(ResourceType type) => ResEntry(type).Count;

        private void AddRes(ResourceType type, long value)
        {
            if (value == 0)
                return;
            var entry = ResEntry(type);
            entry.Count = (int)Math.Clamp(entry.Count + value, 0, int.MaxValue);
            _resourcesChanged = true;
        }

        /// <summary>Takes the whole cost, or nothing when any part is short.</summary>
        private void Pay(Dictionary<ResourceType, long> cost)
        {
            foreach (var part in cost)
                if (part.Value > Res(part.Key))
                    throw new GameError(ShortOf(part.Key), part.Key + " " + Res(part.Key) + " < " + part.Value);
            foreach (var part in cost)
                AddRes(part.Key, -part.Value);
        }

        private static void Add(Dictionary<ResourceType, long> cost, ResourceType type, long value)
        {
            if (value > 0)
                cost[type] = (cost.TryGetValue(type, out var old) ? old : 0) + value;
        }

        private static ResultCode ShortOf(ResourceType type)
        {
            switch (type)
            {
                case ResourceType.Point: return ResultCode.PointInsufficient;
                case ResourceType.RechargeCurrency: return ResultCode.RechargeNotEnouth;
                case ResourceType.Population: return ResultCode.PopulationNotEnough;
                default: return ResultCode.ResourceNotEnough;
            }
        }

        /// <summary>Premium currency for an amount at the rate of the Exchange row (ids 1-4 resources, 5-8 seconds of a kind of wait); ceiling.</summary>
        private long Price(int exchangeId, long amount)
        {
            int rate = _t.Get<Exchange>(exchangeId)?.Exchange_ ?? 1;
            return amount <= 0 ? 0 : (amount + Math.Max(1, rate) - 1) / Math.Max(1, rate);
        }

        /// <summary>Player experience; levels up through PlayerLevelData (PlayerExp is the experience a level needs).</summary>
        private void AddExp(int exp)
        {
            AddRes(ResourceType.Exp, exp);
            PlayerLevelData row;
            while ((row = _t.Get<PlayerLevelData>(_data.Level)) != null && row.PlayerExp > 0 && Res(ResourceType.Exp) >= row.PlayerExp && _t.Get<PlayerLevelData>(_data.Level + 1) != null)
            {
                AddRes(ResourceType.Exp, -row.PlayerExp);
                _data.Level++;
                _playerChanged = true;
                UpdateCaps();
            }
        }

        /// <summary>Storage, population and hospital caps: a base plus what the buildings' functions add; energy from the level.</summary>
        private void UpdateCaps()
        {
            SetCap(ResourceType.CanMax, BaseStorage + Function(BuildingFunction.CanMaxUp));
            SetCap(ResourceType.SteelMax, BaseStorage + Function(BuildingFunction.SteelMaxUp));
            SetCap(ResourceType.OilMax, BaseStorage + Function(BuildingFunction.OilMaxUp));
            SetCap(ResourceType.TombarthiteMax, BaseStorage + Function(BuildingFunction.TombarthiteMaxUp));
            SetCap(ResourceType.PopulationMax, BasePopulation + Function(BuildingFunction.PopulationMaxUp));
            SetCap(ResourceType.WoundedSoldierMax, BaseWounded + Function(BuildingFunction.WoundedSoldierMaxUp));
            SetCap(ResourceType.PointMax, _t.Get<PlayerLevelData>(_data.Level)?.Energy ?? 100);
        }

        private void SetCap(ResourceType type, int value)
        {
            if (Res(type) != value)
                AddRes(type, value - Res(type));
        }
        #endregion
    }
}
