/*
 * Builds an Id-keyed lookup of Terrain records. LoadData asks GdsManager for the raw bytes stored
 * under "terrain", parses them as a Terrain_ARRAY and indexes every item by Id. The two getters
 * then read that one dictionary.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using UnityEngine;
using Terrain = UFramework.Terrain;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsTerrain : BaseGds
    {
        private readonly Dictionary<int, Terrain> _dic = new Dictionary<int, Terrain>();

        public GdsTerrain()
        {
        }

        public override void LoadData()
        {
            var pbItem = Terrain_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("terrain"));
            foreach (var item in pbItem.Items)
            {
                // A repeated Id is only logged and then skipped, so the first record with that Id
                // is the one kept.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("Terrain 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public Terrain GetItemById(int id)
        {
            // An id missing from the data yields null instead of throwing.
            if (_dic.ContainsKey(id))
                return _dic[id];
            return null;
        }

        public Dictionary<int, Terrain> GetAllItem()
        {
            return _dic;
        }
    }
}
