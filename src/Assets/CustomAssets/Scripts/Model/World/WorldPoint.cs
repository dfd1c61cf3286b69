/*
 * Describes one world-map point: its tile, its type, its ids, the protocol message for whatever
 * occupies it, and flags used while refreshing the map. Copies made through Clone or the copy
 * constructor carry the tile, type, both ids and the three message fields. MarkDel, IsDirty,
 * GlobalTimerGuid and BasePoint start at their defaults.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Com.Albetro.Cod.Protocol;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.World
{
    /// <summary>
    /// 世界地图点的数据
    /// </summary>
    [Serializable]
    public class WorldPoint : ICloneable
    {
        public WorldPoint()
        {
        }

        /// <summary>
        /// BasePoint is not copied, so a copy's BasePoint stays null until it is set again.
        /// </summary>
        public WorldPoint(WorldPoint p)
        {
            Coord = p.Coord;
            Type = p.Type;
            UUID = p.UUID;
            HostUUID = p.HostUUID;
            PlayerInfo = p.PlayerInfo;
            MonsterData = p.MonsterData;
            ResData = p.ResData;
        }

        /// <summary>
        /// 坐标
        /// </summary>
        public TileCoordinate Coord;

        /// <summary>
        /// 类型
        /// </summary>
        public WorldPointType Type;

        public long UUID;

        /// <summary>
        /// 当类型为多格时，指明该点所属的主UUID
        /// </summary>
        public long HostUUID;

        /// <summary>
        /// 是否已标记为要删除, true - 服务器下发消息时，此点所在的整块区域都清除后再更新
        /// </summary>
        public bool MarkDel;

        public bool IsDirty;

        public PlayerMsg PlayerInfo;

        public MonsterMsg MonsterData;

        public ResourceFieldMsg ResData;

        public string GlobalTimerGuid;

        /// <summary>
        /// 因为服务器的点有Size，客户端的四边点占用的是一个，为了方便根据WorldPoint.Coord去索引
        /// <para>Block block; WorldPoint wp = block.data[loop.x,loop.y]; block里面NewPoint的坐标和wp.Coord相同，</para>
        /// <para>所以增加BasePoint，block里所有的点wp.BasePoint为本身，block外的点wp.BasePoint为本身基础点</para>
        /// </summary>
        public WorldPoint BasePoint { get; set; }

        public object Clone()
        {
            return new WorldPoint(this);
        }

        /// <summary>
        /// True for User and the six UserFun types. Every other type, None included, returns false.
        /// </summary>
        public bool IsBuildType()
        {
            switch (Type)
            {
                case WorldPointType.User:
                case WorldPointType.UserFun1:
                case WorldPointType.UserFun2:
                case WorldPointType.UserFun3:
                case WorldPointType.UserFun4:
                case WorldPointType.UserFun5:
                case WorldPointType.UserFun6:
                    return true;
                default:
                    return false;
            }
        }
    }
}
