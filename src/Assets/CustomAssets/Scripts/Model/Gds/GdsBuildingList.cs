/*
 * Fills an Id-keyed dictionary from the "buildinglist" config, which GdsManager reads and the
 * BuildingList_ARRAY parser decodes. Callers then fetch one row by Id or the whole table, but only
 * after LoadData.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UFramework;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsBuildingList : BaseGds
    {
        private readonly Dictionary<int, BuildingList> _dic = new Dictionary<int, BuildingList>();

        public GdsBuildingList()
        {
        }

        public override void LoadData()
        {
            var temData = BuildingList_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("buildinglist"));
            foreach (var itemData in temData.Items)
            {
                // The check guards Add, which would throw on an existing key; the later duplicate
                // is dropped with an error log.
                if (_dic.ContainsKey(itemData.Id))
                {
                    Debug.LogError("BuildingList 数据中有Id重复数据!! Id:" + itemData.Id);
                    continue;
                }
                _dic.Add(itemData.Id, itemData);
            }
        }

        public BuildingList GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];

            return null;
        }

        /// <summary>
        /// Exposes the internal dictionary directly, so any mutation by a caller is seen by later
        /// GetItemById calls.
        /// </summary>
        public Dictionary<int, BuildingList> GetAllItem()
        {
            return _dic;
        }
    }
}
