/*
 * Loads "buildinglimit" bytes via GdsManager, parses a BuildingLimit_ARRAY, and builds an Id-keyed
 * dictionary that GetItemById and GetAllItem read from. The table stays empty until LoadData has
 * run once.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UFramework;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsBuildingLimit : BaseGds
    {
        private readonly Dictionary<int, BuildingLimit> _dic = new Dictionary<int, BuildingLimit>();

        public GdsBuildingLimit()
        {
        }

        public override void LoadData()
        {
            var temData = BuildingLimit_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("buildinglimit"));
            foreach (var itemData in temData.Items)
            {
                // A repeated Id is logged and skipped, so the first occurrence wins and Add never
                // throws on a duplicate key.
                if (_dic.ContainsKey(itemData.Id))
                {
                    Debug.LogError("BuildingLimit 数据中有Id重复数据!! Id:" + itemData.Id);
                    continue;
                }
                _dic.Add(itemData.Id, itemData);
            }
        }

        /// <summary>
        /// An id that is missing, including one asked for before LoadData, yields null rather than
        /// an exception.
        /// </summary>
        public BuildingLimit GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];

            return null;
        }

        public Dictionary<int, BuildingLimit> GetAllItem()
        {
            return _dic;
        }
    }
}
