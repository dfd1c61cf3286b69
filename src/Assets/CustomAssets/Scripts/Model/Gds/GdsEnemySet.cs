/*
 * Parses the "enemyset" config bytes supplied by GdsManager into EnemySet records indexed by Id.
 * LoadData has to run, as it does in LoadAllGds, before GetItemById or GetAllItem return anything.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UFramework;

    public class GdsEnemySet : BaseGds
    {
        private readonly Dictionary<int, UFramework.EnemySet> _dic = new Dictionary<int, UFramework.EnemySet>();

        public GdsEnemySet()
        {
        }

        public override void LoadData()
        {
            EnemySet_ARRAY loader = EnemySet_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("enemyset"));
            foreach (var item in loader.Items)
            {
                // Only the first record with a given Id is kept; later ones are logged and
                // dropped.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("EnemySet 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.EnemySet GetItemById(int id)
        {
            // Returns null when the id was never loaded.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.EnemySet> GetAllItem()
        {
            return _dic;
        }
    }
}
