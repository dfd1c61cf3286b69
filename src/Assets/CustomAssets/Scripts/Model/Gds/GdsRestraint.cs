/*
 * Holds Restraint records from the "restraint" config keyed by Id. LoadData fills the map when
 * GdsManager's LoadAllGds runs, and the getters read it afterwards.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UFramework;

    public class GdsRestraint : BaseGds
    {
        private readonly Dictionary<int, UFramework.Restraint> _dic = new Dictionary<int, UFramework.Restraint>();

        public GdsRestraint()
        {
        }

        public override void LoadData()
        {
            Restraint_ARRAY loader = Restraint_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("restraint"));
            foreach (var item in loader.Items)
            {
                // Repeats of an Id are logged and left out, so the map keeps the first and Add
                // never sees an existing key.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("Restraint 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.Restraint GetItemById(int id)
        {
            // Returns null rather than throwing for an unknown id.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.Restraint> GetAllItem()
        {
            return _dic;
        }
    }
}
