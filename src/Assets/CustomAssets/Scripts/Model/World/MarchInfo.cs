/*
 * Client-side record of one march, built from a server MarchQueueMsg or copied from another
 * MarchInfo. The message constructor turns the From and To tiles into world positions through
 * WorldMapHelper. It sets no StartTime or EndTime, so both stay 0.
 */
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine;
using Com.Albetro.Cod.Protocol;
using UFramework;

namespace Assets.CustomAssets.Scripts.Model.World
{
    using MarchState = Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg.Types.MarchState;

    public class MarchInfo
    {
        public long UUID;

        public long SponsorUid;

        public MarchState State;

        public TileCoordinate FromTile;

        public TileCoordinate ToTile;

        // This must be Vector3 because terrain-y can not read from TileCoordinate.
        public Vector3 From;

        public Vector3 To;

        public MarchType MType;

        public MarchAction ActionType;

        public long StartTime;

        public long EndTime;

        /// <summary>
        /// Starts at 10 and is set back to 10 by ResetTimeExpire, so both places must change
        /// together.
        /// </summary>
        public float TimeForExpire = 10;

        public bool Interest = true;

        public MarchInfo()
        {
        }

        public MarchInfo(QueueInfo.Types.MarchQueueMsg marchMsg)
        {
            State = (MarchState) marchMsg.State;
            UUID = marchMsg.UUID;
            SponsorUid = marchMsg.SponsorId;
        
            FromTile = new TileCoordinate(marchMsg.From);
            ToTile = new TileCoordinate(marchMsg.To);
            // World positions are resolved once here; later changes to FromTile or ToTile do not
            // update From and To.
            From = WorldMapHelper.GetPositionByCoord(FromTile);
            To = WorldMapHelper.GetPositionByCoord(ToTile);
            MType = (MarchType)marchMsg.MType;
            ActionType = marchMsg.MarchAction;
        }

        /// <summary>
        /// Copies the march fields except ActionType, which keeps its default; TimeForExpire and
        /// Interest restart at 10 and true.
        /// </summary>
        public MarchInfo(MarchInfo o)
        {
            this.UUID = o.UUID;
            this.SponsorUid = o.SponsorUid;
            this.State = o.State;
            this.FromTile = o.FromTile;
            this.ToTile = o.ToTile;
            this.From = o.From;
            this.To = o.To;
            this.MType = o.MType;
            this.StartTime = o.StartTime;
            this.EndTime = o.EndTime;
        }

        public void ResetTimeExpire()
        {
            this.TimeForExpire = 10f;
        }
    }
}
