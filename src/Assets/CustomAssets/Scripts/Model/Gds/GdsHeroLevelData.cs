/*
 * Turns the "heroleveldata" config into HeroLevelData records indexed by Id. The map is filled
 * when GdsManager's LoadAllGds calls LoadData and is read through the getters afterwards.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Model.Gds
{


    public class GdsHeroLevelData : BaseGds
    {

        readonly Dictionary<int, UFramework.HeroLevelData> _dic = new Dictionary<int, UFramework.HeroLevelData>();

        public GdsHeroLevelData()
        {
            
        }

        public override void LoadData()
        {
            HeroLevelData_ARRAY loader = HeroLevelData_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("heroleveldata"));
            foreach (var item in loader.Items)
            {
                // A second record with the same Id is logged and left out, so the first one stays.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("HeroLevelData 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.HeroLevelData GetItemById(int id)
        {
            // Returns null when no record has this id.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.HeroLevelData> GetAllItem()
        {
            // The returned dictionary is the same one this class reads from.
            return _dic;
        }

    }

}
