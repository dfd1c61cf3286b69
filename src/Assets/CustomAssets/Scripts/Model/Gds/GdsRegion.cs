/*
 * Builds a Region map keyed by Id from the "region" config bytes that GdsManager returns. LoadData
 * must run first, as it does in LoadAllGds, for the getters to see any data.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Model.Gds
{


    public class GdsRegion : BaseGds
    {

        readonly Dictionary<int, UFramework.Region> _dic = new Dictionary<int, UFramework.Region>();

        public GdsRegion()
        {
            
        }

        public override void LoadData()
        {
            Region_ARRAY loader = Region_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("region"));
            foreach (var item in loader.Items)
            {
                // Repeated Ids are logged and not stored, so the earliest record remains.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("Region 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.Region GetItemById(int id)
        {
            // An unknown id gives null.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.Region> GetAllItem()
        {
            // Hands back the live map.
            return _dic;
        }

    }

}
