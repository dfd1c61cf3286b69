/*
 * Reads the "buildingdata" config through GdsManager, decodes it as a BuildingData_ARRAY message
 * and stores each item under its Id. Lookups made before LoadData find nothing, and GetItemById
 * then returns null.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UFramework;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsBuildingData : BaseGds
    {
        private readonly Dictionary<int, BuildingData> _dic = new Dictionary<int, BuildingData>();

        public GdsBuildingData()
        {
        }

        public override void LoadData()
        {
            var temData = BuildingData_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("buildingdata"));
            foreach (var itemData in temData.Items)
            {
                // Duplicates keep the entry loaded first; for example, two items with Id 5 leave
                // only the earlier one, and the later one is logged.
                if (_dic.ContainsKey(itemData.Id))
                {
                    Debug.LogError("BuildingData 数据中有Id重复数据!! Id:" + itemData.Id);
                    continue;
                }
                _dic.Add(itemData.Id, itemData);
            }
        }

        public BuildingData GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];

            return null;
        }

        /// <summary>
        /// No copy is made; callers get the same dictionary that GetItemById reads.
        /// </summary>
        public Dictionary<int, BuildingData> GetAllItem()
        {
            return _dic;
        }
    }
}
