/*
 * Keeps the client cache of world-map tiles around a center, keyed by TileCoordinate and fed by
 * server push messages. AddData inserts new points, generating UserFun neighbour tiles around user
 * points and registering timers for resource fields being collected. UpdateData replaces the
 * payload of known points and keeps those timers in step, while DeleteData only flags points with
 * MarkDel. LateUpdate turns those flags into the static ViewportDataChanged event. SetCenter and
 * Contains define the rectangular view window, and GetNearestMonster searches the cache.
 */
using Protocol = Com.Albetro.Cod.Protocol;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.ModelView.World
{
    public class ViewportArea : ModelViewBase
    {
        /// <summary>
        /// Width and Height report these; the ±30 and ±26 offsets in SetCenter are half of them,
        /// written as literals.
        /// </summary>
        public const int XRange = 60;
        public const int ZRange = 52;

        [HideInInspector]
        //视图左上坐标
        public TileCoordinate LeftTop;

        //视图右下坐标
        [HideInInspector]
        public TileCoordinate RightBottom;
        
        //视图正中间坐标
        [HideInInspector]
        public TileCoordinate Center;

        /// <summary>
        /// Created in Awake, so no data method may run before Awake; holds server points plus
        /// generated UserFun tiles.
        /// </summary>
        public Dictionary<TileCoordinate, WorldPoint> PointsData;

        /// <summary>
        /// Static, so every ViewportArea posts to the same listeners.
        /// </summary>
        public static System.Action ViewportDataChanged;

        public int Width
        {
            get { return XRange; }
        }

        public int Height
        {
            get { return ZRange; }
        }

        private void Awake()
        {
            PointsData = new Dictionary<TileCoordinate, WorldPoint>();
        }

        public void SetCenter(TileCoordinate center)
        {
            Center = center;
            // Example: center (100, 80) gives LeftTop (70, 54) and RightBottom (130, 106); with
            // the inclusive bounds in Contains, that spans 61 by 53 tiles.
            LeftTop.X = Center.X - 30;
            LeftTop.Z = Center.Z - 26;

            RightBottom.X = Center.X + 30;
            RightBottom.Z = Center.Z + 26;
        }
        
        /// <summary>
        /// 增加视野内地图数据
        /// </summary>
        /// <param name="viewportData">增量的视野数据</param>
        public void AddData(Protocol.PushViewportAdd viewportData)
        {
            foreach (Protocol.WorldPoint p in viewportData.Point)
            {
                TileCoordinate tileCoordinate = new TileCoordinate(p.Coord);
                // A duplicate is logged and skipped, leaving the existing point and any timer
                // unchanged. This includes a coordinate already filled by a generated UserFun
                // tile.
                if (PointsData.ContainsKey(tileCoordinate))
                {
                    Debug.LogWarning("try to add wp but existed:" + tileCoordinate);
                    continue;
                }

                WorldPoint point = new Assets.CustomAssets.Scripts.Model.World.WorldPoint()
                {
                    Coord = tileCoordinate,
                    Type = (WorldPointType)p.Type,
                    UUID = p.UUID,
                    HostUUID = p.HostUUID,
                    PlayerInfo = p.PlayerMsg,
                    MonsterData = p.MonsterMsg,
                    ResData = p.ResourceField
                };
                // A server point is its own BasePoint; generated neighbour tiles point back to the
                // user point instead.
                point.BasePoint = point;
                PointsData.Add(tileCoordinate, point);

                if (point.Type == WorldPointType.User)
                {
                    // Neighbours already in the cache are left alone, so the order of points in a
                    // batch decides which entry holds a shared coordinate.
                    AddFunBuildPoint(point);
                }

                if (point.Type == WorldPointType.Resource)
                {
                    if (point.ResData.Status == Protocol.ResourceFieldStatus.Collect)
                    {
                        // The guid is derived from the coordinate, so AddData and UpdateData
                        // register the same key for the same tile.
                        point.GlobalTimerGuid = GuidHelper.Guid<WorldPoint>(point.Coord.ToString());
                        Singleton<GlobalTimer>.Instance.Register(point.GlobalTimerGuid,
                            point.ResData.CollectTime, point.ResData.CollectMaxTime);
                    }
                }
            }
        }

        /// <summary>
        /// 更新视野内地图数据
        /// </summary>
        /// <param name="viewportData"></param>
        public void UpdateData(Protocol.PushViewportUpdate viewportData)
        {
            foreach (var p in viewportData.Point)
            {
                TileCoordinate tileCoordinate = new TileCoordinate(p.Coord);
                if (!PointsData.ContainsKey(tileCoordinate))
                {
                    Debug.LogError("UPDATE POINT : NOT existed:" + tileCoordinate);
                    continue;
                }

                // Type, UUID and Coord keep their first values; only the host, player, monster and
                // resource payloads are replaced, and IsDirty flags the point.
                WorldPoint wp = PointsData[tileCoordinate];
                wp.HostUUID = p.HostUUID;
                wp.PlayerInfo = p.PlayerMsg;
                wp.MonsterData = p.MonsterMsg;
                wp.ResData = p.ResourceField;
                wp.IsDirty = true;

                // A resource that is still collecting is re-registered with fresh times; any other
                // state or point type unregisters whatever guid the point holds.
                if (wp.Type == WorldPointType.Resource && wp.ResData.Status == Protocol.ResourceFieldStatus.Collect)
                {
                    wp.GlobalTimerGuid = GuidHelper.Guid<WorldPoint>(wp.Coord.ToString());
                    Singleton<GlobalTimer>.Instance.Register(wp.GlobalTimerGuid,
                        wp.ResData.CollectTime, wp.ResData.CollectMaxTime);
                }
                else
                {
                    Singleton<GlobalTimer>.Instance.UnRegister(wp.GlobalTimerGuid);
                }
            }
        }

        /// <summary>
        /// 清除视野内地图数据
        /// </summary>
        /// <param name="data"></param>
        public void DeleteData(Protocol.PushViewportDel data)
        {
            foreach (Protocol.TileCoordinate coord in data.Coord)
            {
                TileCoordinate tileCoordinate = new TileCoordinate(coord);

                if (PointsData.ContainsKey(tileCoordinate))
                {
                    // Unknown coordinates are ignored, and flagged entries stay in PointsData.
                    PointsData[tileCoordinate].MarkDel = true;
                }
            }
        }

        /// <summary>
        /// 通过proto数据包创建视野内地图数据
        /// </summary>
        /// <param name="viewportData"></param>
        [System.Obsolete]
        public void FillWithData(Protocol.ResViewport viewportData)
        {
            Debug.Log("viewport data wp count:" + viewportData.Point.Count);
            // ToDictionary throws if the response repeats a coordinate.
            Dictionary<TileCoordinate, Protocol.WorldPoint> wps = viewportData.Point.ToDictionary(point => new TileCoordinate(point.Coord));
            //筛选出不在list里面的做标记位，删除
            foreach (KeyValuePair<TileCoordinate, WorldPoint> itr in PointsData)
            {
                // Relies on UserFun1 to UserFun6 being consecutive enum values; generated tiles
                // are kept even when absent from the response.
                if (itr.Value.Type >= WorldPointType.UserFun1 && itr.Value.Type <= WorldPointType.UserFun6)
                {
                    continue;
                }
                if (!wps.ContainsKey(itr.Key))
                {
                    itr.Value.MarkDel = true;
                }
            }
            foreach (Protocol.WorldPoint p in viewportData.Point)
            {
                TileCoordinate tileCoordinate = new TileCoordinate(p.Coord);
                if (PointsData.ContainsKey(tileCoordinate))
                {
                    // Existing points are refreshed as in UpdateData, but timers are left
                    // untouched.
                    WorldPoint wp = PointsData[tileCoordinate];
                    wp.HostUUID = p.HostUUID;
                    wp.PlayerInfo = p.PlayerMsg;
                    wp.MonsterData = p.MonsterMsg;
                    wp.ResData = p.ResourceField;
                    wp.IsDirty = true;
                }
                else
                {
                    WorldPoint point = new Assets.CustomAssets.Scripts.Model.World.WorldPoint {
                        Coord = tileCoordinate,
                        Type = (WorldPointType)p.Type,
                        UUID = p.UUID,
                        HostUUID = p.HostUUID,
                        PlayerInfo = p.PlayerMsg,
                        MonsterData = p.MonsterMsg,
                        ResData = p.ResourceField
                    };
                    point.BasePoint = point;
                    PointsData.Add(tileCoordinate, point);

                    if (point.Type == WorldPointType.User)
                    {
                        AddFunBuildPoint(point);
                    }
                }
            }
        }

        private void AddFunBuildPoint(WorldPoint basePoint)
        {
            // The neighbour index picks the slot type: index 0 becomes UserFun1, index 2 UserFun3;
            // a neighbour that is already cached still uses up its index.
            List<TileCoordinate> neighbours = WorldMapHelper.GetNeighbours(basePoint.Coord);
            for (int i = 0; i < neighbours.Count; i++)
            {
                int j = i + 1;
                var type = (WorldPointType) System.Enum.Parse(typeof(WorldPointType),
                       "UserFun" + j);
                TileCoordinate coord = neighbours[i];
                if (PointsData.ContainsKey(coord))
                {
                    continue;
                }
                WorldPoint field = new Assets.CustomAssets.Scripts.Model.World.WorldPoint() {
                    Coord = coord,
                    Type = type,
                    UUID = GetTileUid(coord),
                    HostUUID = basePoint.HostUUID,
                    BasePoint = basePoint
                };
                PointsData.Add(coord, field);
            }
        }

        private int GetTileUid(TileCoordinate coord)
        {
            // Each coordinate is zero-padded to four digits and the two are joined: (12, 345)
            // gives "00120345", parsed as 120345. Results are distinct for coordinates 0 to 9999.
            string value = string.Format("{0:D4}{1:D4}", coord.X, coord.Z);
            return int.Parse(value);
        }

        /// <summary>
        /// 检查点坐标是否在视圈内
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool Contains(TileCoordinate p)
        {
            if (p.X < LeftTop.X || p.X > RightBottom.X || p.Z < LeftTop.Z || p.Z > RightBottom.Z)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The monster of the given level in view that is closest to the player's city; false
        /// (and the player's coordinate) when there is none.
        /// </summary>
        public bool GetNearestMonster(int level, out TileCoordinate coord)
        {
            // coord starts at home so that a false result still returns a usable coordinate.
            TileCoordinate home = NoObjSingleton<PlayerData>.Instance.Coord;
            coord = home;
            int best = int.MaxValue;
            var gds = Singleton<GdsManager>.Instance.GetGds<GdsEnemySet>();
            foreach (var point in PointsData.Values)
            {
                if (point.Type != WorldPointType.Monster || point.MarkDel || point.MonsterData == null)
                    continue;
                var monster = gds.GetItemById(point.MonsterData.MonsterId);
                if (monster == null || monster.Level != level)
                    continue;
                int dx = point.Coord.X - home.X, dz = point.Coord.Z - home.Z;
                // Squared distance avoids a square root: home (10, 10) and a monster at (13, 14)
                // give 9 + 16 = 25. Strict less-than keeps the first of equally near monsters in
                // dictionary order.
                if (dx * dx + dz * dz < best)
                {
                    best = dx * dx + dz * dz;
                    coord = point.Coord;
                }
            }
            return best != int.MaxValue;
        }

        /// <summary>
        /// 若视野变化，派发更新地图事件
        /// </summary>
        public void LateUpdate()
        {
            // The scan stops at the first flagged point, so at most one event is posted per frame.
            // Nothing in this class removes flagged entries, so the event repeats every frame
            // while any remain.
            foreach (KeyValuePair<TileCoordinate, WorldPoint> itr in PointsData)
            {
                if (itr.Value.MarkDel)
                {
                    Utility.SafePostEvent(ViewportDataChanged);
                    break;
                }
            }
        }
    }
}
