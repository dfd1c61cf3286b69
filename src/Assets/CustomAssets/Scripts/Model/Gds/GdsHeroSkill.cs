/*
 * Decodes the "heroskill" config, fetched from GdsManager, into HeroSkill records keyed by Id.
 * Lookups see data only after LoadData has run in LoadAllGds.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Model.Gds
{


    public class GdsHeroSkill : BaseGds
    {

        readonly Dictionary<int, UFramework.HeroSkill> _dic = new Dictionary<int, UFramework.HeroSkill>();

        public GdsHeroSkill()
        {
            
        }

        public override void LoadData()
        {
            HeroSkill_ARRAY loader = HeroSkill_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("heroskill"));
            foreach (var item in loader.Items)
            {
                // Repeated Ids are logged rather than added, so the map holds the earliest record
                // for each Id and Add cannot throw on a duplicate key.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("HeroSkill 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.HeroSkill GetItemById(int id)
        {
            // Missing ids return null.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.HeroSkill> GetAllItem()
        {
            return _dic;
        }

    }

}
