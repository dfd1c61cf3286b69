/*
 * Keeps PlayerLevelData records from the "playerleveldata" config keyed by Id. GdsManager's
 * LoadAllGds calls LoadData to parse them, and lookups made before that find nothing.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Model.Gds
{


    public class GdsPlayerLevelData : BaseGds
    {

        readonly Dictionary<int, UFramework.PlayerLevelData> _dic = new Dictionary<int, UFramework.PlayerLevelData>();

        public GdsPlayerLevelData()
        {
            
        }

        public override void LoadData()
        {
            PlayerLevelData_ARRAY loader = PlayerLevelData_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("playerleveldata"));
            foreach (var item in loader.Items)
            {
                // A duplicate Id is only logged, which leaves the earlier record and keeps Add
                // from throwing.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("PlayerLevelData 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.PlayerLevelData GetItemById(int id)
        {
            // Returns null when the id has no record.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.PlayerLevelData> GetAllItem()
        {
            // The map returned is the one GetItemById reads.
            return _dic;
        }

    }

}
