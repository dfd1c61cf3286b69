/*
 * Keeps world-map state in one shared NoObjSingleton instance: the selected tile, formation type,
 * current PVP start push and current mail.
 */
namespace Assets.CustomAssets.Scripts.Model.Player
{
    using Foundation.Common;
    using Model.World;

    using ProtoBufMsg;
    public class WorldMapData : NoObjSingleton<WorldMapData>
    {
        public TileCoordinate SelectedCoord;
        public FormationType Formationtype;
        public PushPvpStart CurrentPvpData;
        public ProtoMailInfo CurrentMailData;
    }
}
