// Stand-in for the game's server: the world map (the player's city, monsters, resource points), what the client's viewport sees, and the resource fields the player holds.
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
using PointType = Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType;

namespace GameServer
{
    public sealed partial class Game
    {
        // The client's map is 500 x 500 tiles (WorldMapOrgData); a field holds at most four hours' output.
        private const int MapSize = 500, HomeX = 250, HomeZ = 250, MonsterEvery = 60, ResourceEvery = 90, CampEvery = 150;
        private const long FieldHoldMs = 4 * 3600 * 1000L;
        private readonly Dictionary<int, WorldPoint> _points = new Dictionary<int, WorldPoint>();
        /// <summary>The EnemySet row that holds each enemy camp.</summary>
        private readonly Dictionary<long, int> _camps = new Dictionary<long, int>();
        private readonly HashSet<int> _viewport = new HashSet<int>();
        private readonly List<ResourceFieldListMsg> _fields = new List<ResourceFieldListMsg>();
        private readonly Dictionary<int, long> _fieldSince = new Dictionary<int, long>();

        private void RouteWorld()
        {
            // The client sends a ReqViewport body with this type; the two messages are the same on the wire.
            On(CmdType.NotifyViewport, CmdType.Unused, NotifyViewport.Parser, Viewport);
            On(CmdType.ReqResourceFieldRec, CmdType.ReqResourceFieldRec, ReqResourceFieldRec.Parser, CollectFields);
            On(CmdType.NotifyWithdraw, CmdType.NotifyWithdraw, NotifyWithdraw.Parser, Withdraw);
        }

        private static int Key(int x, int z) => x * MapSize + z;

        /// <summary>World points' ids stay clear of player ids (100000-999999).</summary>
        private static long PointId(int x, int z) => 10000000L + Key(x, z);

        private WorldPoint PointAt(int x, int z) => _points.TryGetValue(Key(x, z), out var p) ? p : null;

        /// <summary>
        /// Scatters monsters (Monster ids) and enemy camps (user points held by an EnemySet row) over the map with a fixed seed;
        /// resource points stand on the resource tiles (ids 1-100) of the client's grid, the tile id their ResourceField row; the player's city stands at home.
        /// </summary>
        private void CreateWorld()
        {
            var monsters = _t.All<Monster>().Select(m => m.Id).ToList();
            var camps = _t.All<EnemySet>().ToList();
            var random = new Random(MapSize);
            for (int x = 0; x < MapSize; x++)
                for (int z = 0; z < MapSize; z++)
                {
                    int roll = random.Next(MonsterEvery * ResourceEvery * CampEvery);
                    if (Math.Abs(x - HomeX) <= 2 && Math.Abs(z - HomeZ) <= 2)
                        continue;
                    var at = new TileCoordinate { X = x, Z = z };
                    if (roll < ResourceEvery * CampEvery && monsters.Count > 0)
                        _points[Key(x, z)] = new WorldPoint { UUID = PointId(x, z), Coord = at, Type = PointType.Monster, MonsterMsg = new MonsterMsg { MonsterId = monsters[roll % monsters.Count] } };
                    else if (roll >= MonsterEvery * ResourceEvery * (CampEvery - 1) && camps.Count > 0)
                    {
                        var camp = camps[roll % camps.Count];
                        _points[Key(x, z)] = new WorldPoint { UUID = PointId(x, z), Coord = at, Type = PointType.User, HostUUID = PointId(x, z), PlayerMsg = new PlayerMsg { NickName = camp.Name } };
                        _camps[PointId(x, z)] = camp.Id;
                    }
                }
            // The client's grid (WorldMapOrgData's OrgData): orgdata.json beside the tables lists its non-zero tiles as [x, z, tile id].
            foreach (var tile in JsonConvert.DeserializeObject<int[][]>(File.ReadAllText(Path.Combine(_s.DataDir, "..", "orgdata.json"))).Where(t => t[2] >= 1 && t[2] <= 100))
                _points[Key(tile[0], tile[1])] = new WorldPoint { UUID = PointId(tile[0], tile[1]), Coord = new TileCoordinate { X = tile[0], Z = tile[1] }, Type = PointType.Resource, ResourceField = new ResourceFieldMsg { ResourceFieldId = tile[2], Status = ResourceFieldStatus.Normal } };
            _points[Key(HomeX, HomeZ)] = new WorldPoint
            {
                UUID = _data.PlayerId, Coord = _data.Coord, Type = PointType.User, HostUUID = _data.PlayerId,
                PlayerMsg = new PlayerMsg { NickName = _data.NickName, Gold = Res(ResourceType.Gold), Oil = Res(ResourceType.Oil) },
            };
        }

        private string TargetName(WorldPoint point)
        {
            return point.PlayerMsg?.NickName ?? (point.MonsterMsg != null ? _t.Get<Monster>(point.MonsterMsg.MonsterId)?.Name : null) ?? point.Type.ToString();
        }

        /// <summary>Tells the client every point of its rectangle (it skips the ones it holds) and the ones that left it.</summary>
        private IMessage Viewport(NotifyViewport q)
        {
            var center = q.Coord ?? _data.Coord;
            int halfW = Math.Clamp(q.Width, 1, MapSize) / 2, halfH = Math.Clamp(q.High, 1, MapSize) / 2;
            var seen = new HashSet<int>();
            for (int x = Math.Max(0, center.X - halfW); x <= Math.Min(MapSize - 1, center.X + halfW); x++)
                for (int z = Math.Max(0, center.Z - halfH); z <= Math.Min(MapSize - 1, center.Z + halfH); z++)
                    if (_points.ContainsKey(Key(x, z)))
                        seen.Add(Key(x, z));
            var gone = _viewport.Where(k => !seen.Contains(k)).ToList();
            if (gone.Count > 0)
                Push(CmdType.PushViewportDel, new PushViewportDel { Coord = { gone.Select(k => new TileCoordinate { X = k / MapSize, Z = k % MapSize }) } });
            if (seen.Count > 0)
                Push(CmdType.PushViewportAdd, new PushViewportAdd { Point = { seen.Select(k => _points[k]) } });
            _viewport.Clear();
            _viewport.UnionWith(seen);
            return null;
        }

        private void RemovePoint(WorldPoint point)
        {
            int key = Key(point.Coord.X, point.Coord.Z);
            _points.Remove(key);
            if (_viewport.Remove(key))
                Push(CmdType.PushViewportDel, new PushViewportDel { Coord = { point.Coord } });
        }

        private void Changed(WorldPoint point)
        {
            if (_viewport.Contains(Key(point.Coord.X, point.Coord.Z)))
                Push(CmdType.PushViewportUpdate, new PushViewportUpdate { Point = { point } });
        }

        /// <summary>The player holds the resource point: it produces its Harvest per hour for the player until withdrawn. No troops stay on it, so it stays Normal.</summary>
        private void Claim(WorldPoint point, string formation, long now)
        {
            int key = Key(point.Coord.X, point.Coord.Z);
            if (point.ResourceField == null || _fieldSince.ContainsKey(key))
                return;
            point.HostUUID = _data.PlayerId;
            point.ResourceField.HostName = _data.NickName;
            var field = new ResourceFieldListMsg { Coord = point.Coord, FormationIndex = int.TryParse(formation, out int f) ? f : 0 };
            _fields.Add(field);
            _fieldSince[key] = now;
            Changed(point);
            Push(CmdType.PushResourceFieldAddOrUpdate, new PushResourceFieldAddOrUpdate { ResourceField = { FieldState(field, now) } });
        }

        /// <summary>OutputTime: the milliseconds of output the field holds (at most four hours).</summary>
        private ResourceFieldListMsg FieldState(ResourceFieldListMsg field, long now)
        {
            field.OutputTime = Math.Min(FieldHoldMs, now - _fieldSince[Key(field.Coord.X, field.Coord.Z)]);
            return field;
        }

        /// <summary>A field's ResourceType is a resource type; gold (0) yields can, steel and oil.</summary>
        private static IEnumerable<ResourceType> FieldResources(ResourceField field)
        {
            return field.ResourceType == Assets.CustomAssets.Scripts.View.Ui.BuildArea.ResourceTypeEnumMsg.Gold ? new[] { ResourceType.Can, ResourceType.Steel, ResourceType.Oil } : new[] { (ResourceType)field.ResourceType };
        }

        private ResourceFieldListMsg HeldField(TileCoordinate at)
        {
            return _fields.Find(f => f.Coord.Equals(at)) ?? throw new GameError(ResultCode.QueueMarchTargetError, "no field held at " + at);
        }

        private IMessage CollectFields(ReqResourceFieldRec q)
        {
            long now = Now;
            var collected = q.Coord.Select(HeldField).Distinct().ToList();
            foreach (var field in collected)
            {
                long held = FieldState(field, now).OutputTime;
                var row = _t.Get<ResourceField>(PointAt(field.Coord.X, field.Coord.Z)?.ResourceField?.ResourceFieldId ?? 0);
                if (row != null)
                    foreach (var type in FieldResources(row))
                        AddRes(type, row.Harvest * held / 3600000);
                _fieldSince[Key(field.Coord.X, field.Coord.Z)] = now;
                FieldState(field, now);
            }
            Push(CmdType.PushResourceFieldAddOrUpdate, new PushResourceFieldAddOrUpdate { ResourceField = { collected } });
            return null;
        }

        /// <summary>Gives the field up; the client drops it on a ReqResourceFieldDrop push carrying ResResourceFieldDrop.</summary>
        private IMessage Withdraw(NotifyWithdraw q)
        {
            var field = HeldField(q.Coord ?? new TileCoordinate());
            _fields.Remove(field);
            _fieldSince.Remove(Key(field.Coord.X, field.Coord.Z));
            var point = PointAt(field.Coord.X, field.Coord.Z);
            if (point != null)
            {
                point.HostUUID = 0;
                point.ResourceField.HostName = string.Empty;
                point.ResourceField.Status = ResourceFieldStatus.Normal;
                Changed(point);
            }
            Push(CmdType.ReqResourceFieldDrop, new ResResourceFieldDrop { Coord = field.Coord });
            return null;
        }
    }
}
