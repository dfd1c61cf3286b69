using Assets.CustomAssets.Scripts.ModelView.World;

namespace Assets.CustomAssets.Scripts.View.World
{
    /// <summary>
    /// Sizes of the world map view, in tiles.
    /// </summary>
    public static class MapConst
    {
        /// <summary>
        /// Tiles in one row of the viewport.
        /// </summary>
        public const int VIEWPORT_WIDTH = ViewportArea.XRange;
    }
}
