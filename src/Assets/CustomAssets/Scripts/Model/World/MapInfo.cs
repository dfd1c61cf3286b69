/*
 * Describes a map's layout type and, optionally, its X and Y sizes.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.World
{
    public class MapInfo {
        /// <summary>
        /// This constructor leaves both sizes at 0; only the other constructor sets them, since
        /// their setters are private.
        /// </summary>
        public MapInfo(Type mapType) {
            MapType = mapType;
        }

        public MapInfo(int mapSizeX, int mapSizeY, Type mapType) {
            MapSizeX = mapSizeX;
            MapSizeY = mapSizeY;
            MapType = mapType;
        }

        public int MapSizeX { get; private set; }
        public int MapSizeY { get; private set; }
        public Type MapType;

        public enum Type
        {
            Orth = 0,
            Iso,
            Hex
        }
    }
}
