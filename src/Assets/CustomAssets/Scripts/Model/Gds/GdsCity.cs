/*
 * Indexes city config records by Id. LoadData parses the "city" data config as a City_ARRAY
 * protobuf message and fills the dictionary, which GetItemById and GetAllItem read once it has
 * run.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    /// <summary>
    /// City数据
    /// </summary>
    public class GdsCity : BaseGds
    {
        private readonly Dictionary<int, UFramework.City> _dic = new Dictionary<int, UFramework.City>();

        public GdsCity()
        {
        }

        public override void LoadData()
        {
            UFramework.City_ARRAY configs = UFramework.City_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance
                .ReadDataConfig("city"));
            foreach (UFramework.City city in configs.Items)
            {
                if (_dic.ContainsKey(city.Id))
                {
                    Debug.LogError("City 数据中有Id重复数据!! Id:" + city.Id);
                    continue;
                }
                _dic.Add(city.Id, city);
            }
        }

        public UFramework.City GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];
            // An unknown id returns null instead of throwing, so callers must check the result.
            return null;
        }

        public Dictionary<int, UFramework.City> GetAllItem()
        {
            // Hands out the live dictionary, not a copy, so changes made by a caller alter what
            // GetItemById returns.
            return _dic;
        }
    }
}
