/*
 * Loads WeaponAdvanceData records into a dictionary keyed by Id. LoadData reads the bytes stored
 * under "weaponadvancedata" through GdsManager and parses them as a WeaponAdvanceData_ARRAY. The
 * getters serve lookups from that dictionary afterwards.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    public class GdsWeaponAdvanceData : BaseGds
    {
        private readonly Dictionary<int, WeaponAdvanceData> _dic = new Dictionary<int, WeaponAdvanceData>();

        public GdsWeaponAdvanceData()
        {
        }

        public override void LoadData()
        {
            var pbItem = WeaponAdvanceData_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("weaponadvancedata"));
            foreach (var item in pbItem.Items)
            {
                // A duplicate Id keeps the first item and only logs an error. Because _dic is
                // never cleared, a second LoadData call would log every Id again.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("WeaponAdvanceData 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public WeaponAdvanceData GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];
            return null;
        }

        public Dictionary<int, WeaponAdvanceData> GetAllItem()
        {
            return _dic;
        }
    }
}
