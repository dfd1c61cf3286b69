/*
 * Stores HeroList records read from the "herolist" config, keyed by Id. LoadData runs during
 * GdsManager's LoadAllGds; before that the map is empty and lookups miss.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Model.Gds
{


    public class GdsHeroList : BaseGds
    {

        readonly Dictionary<int, UFramework.HeroList> _dic = new Dictionary<int, UFramework.HeroList>();

        public GdsHeroList()
        {
            
        }

        public override void LoadData()
        {
            HeroList_ARRAY loader = HeroList_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("herolist"));
            foreach (var item in loader.Items)
            {
                // Duplicate Ids are logged and skipped; the first record read for an Id is the one
                // kept.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("HeroList 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.HeroList GetItemById(int id)
        {
            // An unknown id produces null.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.HeroList> GetAllItem()
        {
            // Returns the internal map, not a copy.
            return _dic;
        }

    }

}
