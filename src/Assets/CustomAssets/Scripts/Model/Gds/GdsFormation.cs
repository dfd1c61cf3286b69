/*
 * Keeps Formation records from the "formation" config in a dictionary keyed by Id. LoadData fills
 * it from the bytes GdsManager supplies, and the two getters serve reads afterwards.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UFramework;

    public class GdsFormation : BaseGds
    {
        private readonly Dictionary<int, UFramework.Formation> _dic = new Dictionary<int, UFramework.Formation>();

        public GdsFormation()
        {
        }

        public override void LoadData()
        {
            Formation_ARRAY loader = Formation_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("formation"));
            foreach (var item in loader.Items)
            {
                // Repeated Ids are logged and skipped; the record that appeared first stays.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("Formation 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.Formation GetItemById(int id)
        {
            // An unknown id gives null.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.Formation> GetAllItem()
        {
            // Exposes the internal map itself rather than a copy.
            return _dic;
        }
    }
}
