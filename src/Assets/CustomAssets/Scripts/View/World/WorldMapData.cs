/*
 * Holds world-map state that several views share, as one NoObjSingleton instance: the selected
 * tile coordinate, the formation type, the current PvP start push, the mail being handled and the
 * current menu.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using TileCoordinate = Assets.CustomAssets.Scripts.Model.World.TileCoordinate;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class WorldMapData : NoObjSingleton<WorldMapData>
    {
        /// <summary>
        /// 被选中的坐标，用来方便访问
        /// </summary>
        public TileCoordinate SelectedCoord;

        /// <summary>
        /// 编队类型
        /// </summary>
        public FormationType Formationtype;
        public PushPvpStart CurrentPvpData;
        public ProtoMailInfo CurrentMailData;
        public UiViewEnum CurrentMenuType;
    }
}
