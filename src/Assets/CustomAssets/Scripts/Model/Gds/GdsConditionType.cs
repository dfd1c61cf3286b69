/*
 * Loads ConditionType records from the "conditiontype" config into a map keyed by Id and answers
 * lookups from it. GdsManager triggers LoadData during LoadAllGds, and until then every lookup
 * misses.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UFramework;

    public class GdsConditionType : BaseGds
    {
        private readonly Dictionary<int, UFramework.ConditionType> _dic = new Dictionary<int, UFramework.ConditionType>();

        public GdsConditionType()
        {
        }

        public override void LoadData()
        {
            ConditionType_ARRAY loader = ConditionType_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("conditiontype"));
            foreach (var item in loader.Items)
            {
                // A repeated Id keeps the first record and only logs the later one, so loading
                // twice reports every record as a duplicate.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("ConditionType 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.ConditionType GetItemById(int id)
        {
            // Unknown ids yield null rather than an exception.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.ConditionType> GetAllItem()
        {
            return _dic;
        }
    }
}
