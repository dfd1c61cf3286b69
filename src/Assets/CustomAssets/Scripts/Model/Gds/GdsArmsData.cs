/*
 * Parses the "armsdata" config bytes from the GdsManager singleton as a protobuf ArmsData_ARRAY
 * and indexes its items by Id. LoadData must run before GetItemById or GetAllItem return anything.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UFramework;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsArmsData : BaseGds
    {
        private readonly Dictionary<int, ArmsData> _dic = new Dictionary<int, ArmsData>();

        public GdsArmsData()
        {
        }

        public override void LoadData()
        {
            var temData = ArmsData_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("armsdata"));
            foreach (var itemData in temData.Items)
            {
                // On a repeated Id the first item stays and later ones are logged and skipped. The
                // dictionary is never cleared, so a second LoadData would log every Id.
                if (_dic.ContainsKey(itemData.Id))
                {
                    Debug.LogError("ArmsData 数据中有Id重复数据!! Id:" + itemData.Id);
                    continue;
                }
                _dic.Add(itemData.Id, itemData);
            }
        }

        public ArmsData GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];

            return null;
        }

        /// <summary>
        /// Returns the live dictionary itself, so caller edits change the shared table.
        /// </summary>
        public Dictionary<int, ArmsData> GetAllItem()
        {
            return _dic;
        }
    }
}
