/*
 * Reads the "monster" config via GdsManager and indexes its Monster records by Id. The map stays
 * empty until LoadData runs during LoadAllGds, and the getters only read it.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UFramework;

    public class GdsMonster : BaseGds
    {
        private readonly Dictionary<int, UFramework.Monster> _dic = new Dictionary<int, UFramework.Monster>();

        public GdsMonster()
        {
        }

        public override void LoadData()
        {
            Monster_ARRAY loader = Monster_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("monster"));
            foreach (var item in loader.Items)
            {
                // For a repeated Id the first record is kept and each later one is logged instead
                // of added.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("Monster 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.Monster GetItemById(int id)
        {
            // Returns null if the id is absent.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.Monster> GetAllItem()
        {
            return _dic;
        }
    }
}
