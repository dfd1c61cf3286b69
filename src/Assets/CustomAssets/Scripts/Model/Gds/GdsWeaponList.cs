/*
 * Indexes WeaponList records by Id. LoadData reads the "weaponlist" bytes via GdsManager, parses
 * them as a WeaponList_ARRAY and adds each item under its Id. Callers then read the filled
 * dictionary through the getters.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsWeaponList : BaseGds
    {
        private readonly Dictionary<int, WeaponList> _dic = new Dictionary<int, WeaponList>();

        public GdsWeaponList()
        {
        }

        public override void LoadData()
        {
            var pbItem = WeaponList_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("weaponlist"));
            foreach (var item in pbItem.Items)
            {
                // Only the first record for an Id is stored; any later one is logged and ignored.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("WeaponList 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public WeaponList GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];
            return null;
        }

        public Dictionary<int, WeaponList> GetAllItem()
        {
            return _dic;
        }
    }
}
