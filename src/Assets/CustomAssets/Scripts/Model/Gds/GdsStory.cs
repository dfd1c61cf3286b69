/*
 * Indexes Story records from the "story" config by Id. LoadData fetches and decodes the bytes
 * through GdsManager during LoadAllGds, and lookups made before that return nothing.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UFramework;

    public class GdsStory : BaseGds
    {
        private readonly Dictionary<int, UFramework.Story> _dic = new Dictionary<int, UFramework.Story>();

        public GdsStory()
        {
        }

        public override void LoadData()
        {
            Story_ARRAY loader = Story_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("story"));
            foreach (var item in loader.Items)
            {
                // On a duplicate Id the earlier record stays and the later one is only logged.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("Story 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.Story GetItemById(int id)
        {
            // An id not in the table gives null.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.Story> GetAllItem()
        {
            // Returns the live map.
            return _dic;
        }
    }
}
