/*
 * Holds a Width by Height grid of tile type ids read once from a serialized byte asset, and turns
 * an id into a model name by looking it up in one of three game data tables chosen by id range.
 * OnEnable must run before any lookup, since it fills both the grid and the ground-resource name
 * table.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.World
{
    public class WorldMapOrgData : Singleton<WorldMapOrgData>
    {
        [SerializeField]
        protected TextAsset OrgData;

        public static int Width = 500;
        public static int Height = 500;

        private byte[,] _data = new byte[Width, Height];
        private Dictionary<int, string> _dicGroundResName = new Dictionary<int, string>();

        protected void OnEnable()
        {
            byte[] tempData = OrgData != null ? OrgData.bytes : new byte[0];
            KeyValuePair<int, int> pair = new KeyValuePair<int, int>();
            for (int i = 0; i < tempData.Length; i++)
            {
                // Bytes are laid out row by row with x varying fastest: with Width 500, index 501
                // lands at x 1, y 1. A missing asset leaves the grid all zero, and more than
                // Width*Height bytes would index past _data.
                pair = IndexToPos(i);
                _data[pair.Key, pair.Value] = tempData[i];
            }

            // A later OnEnable then reads no bytes and keeps the grid as already filled.
            OrgData = null;

            // Cleared first so that a repeated OnEnable does not throw on the Add calls below.
            _dicGroundResName.Clear();
            _dicGroundResName.Add(1, "mine_1");
            _dicGroundResName.Add(2, "oil_1");
            _dicGroundResName.Add(3, "village_1");

            _dicGroundResName.Add(4, "mine_2");
            _dicGroundResName.Add(5, "oil_2");
            _dicGroundResName.Add(6, "village_2");

            _dicGroundResName.Add(7, "mine_3");
            _dicGroundResName.Add(8, "oil_3");
            _dicGroundResName.Add(9, "village_3");
        }

        private KeyValuePair<int, int> IndexToPos(int index)
        {
            return new KeyValuePair<int, int>(index % Width, index / Width);
        }

        public byte GetTileTypeId(int x, int y)
        {
            // Coordinates outside the grid read as id 0.
            if (x < 0 || x >= Width || y < 0 || y >= Height)
            {
                return 0;
            }

            return _data[x, y];
        }

        public string GetTileModelName(int x, int y)
        {
            byte id = GetTileTypeId(x, y);
            string model = string.Empty;
            // Ids 2 to 100 read the resource table, 101 to 200 the terrain table, and 201 to 254
            // the city table. Ids 0, 1 and 255 give an empty name.
            if (id > 1 && id <= 100)
            {
                model = Singleton<GdsManager>.Instance.GetGds<GdsResourceSpread>().GetItemById(id).Model;
            }
            else if (id > 100 && id <= 200)
            {
                model = Singleton<GdsManager>.Instance.GetGds<GdsTerrain>().GetItemById(id).Model;
            }
            else if (id > 200 && id < 255)
            {
                model = Singleton<GdsManager>.Instance.GetGds<GdsCity>().GetItemById(id).Model;
            }
            else
            {
                model = string.Empty;
            }

            return model;
        }

        public string GetGroundResName()
        {
            // The int overload of Random.Range excludes its upper bound, so only keys 1 to 6 are
            // drawn.
            return _dicGroundResName[UnityEngine.Random.Range(1, 7)];
        }
    }
}
