/*
 * Keeps WeaponLevelData records in a dictionary keyed by Id. LoadData parses the bytes under
 * "weaponleveldata" as a WeaponLevelData_ARRAY, and a repeated Id is logged and dropped. Lookups
 * then go through the two getters.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsWeaponLevelData : BaseGds
    {
        private readonly Dictionary<int, WeaponLevelData> _dic = new Dictionary<int, WeaponLevelData>();

        public GdsWeaponLevelData()
        {
        }

        public override void LoadData()
        {
            var pbItem = WeaponLevelData_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("weaponleveldata"));
            foreach (var item in pbItem.Items)
            {
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("WeaponLevelData 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public WeaponLevelData GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];
            return null;
        }

        public Dictionary<int, WeaponLevelData> GetAllItem()
        {
            // This hands out the live dictionary rather than a copy, so any edit a caller makes
            // changes what GetItemById returns.
            return _dic;
        }
    }
}
