/*
 * Indexes WeaponData records by Id. LoadData parses the "weapondata" bytes from GdsManager as a
 * WeaponData_ARRAY, keeping the first item per Id and logging any repeats. GetItemById and
 * GetAllItem read the result.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsWeaponData : BaseGds
    {
        private readonly Dictionary<int, WeaponData> _dic = new Dictionary<int, WeaponData>();

        public GdsWeaponData()
        {
        }

        public override void LoadData()
        {
            var pbItem = WeaponData_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("weapondata"));
            foreach (var item in pbItem.Items)
            {
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("WeaponData 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public WeaponData GetItemById(int id)
        {
            // Returns null for an id absent from the data, so callers must check the result before
            // use.
            if (_dic.ContainsKey(id))
                return _dic[id];
            return null;
        }

        public Dictionary<int, WeaponData> GetAllItem()
        {
            return _dic;
        }
    }
}
