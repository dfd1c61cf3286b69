/*
 * Loads Guide records from the "guide" config into a map by Id and, in the same pass, groups their
 * Ids by GroupId in load order. The group helpers rely on that order: GetGroupFirstByGroupId
 * returns the first Id loaded for a group, and GetNextGuideByGroupIdAndId returns the one loaded
 * right after a given Id in the same group.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UFramework;

    public class GdsGuide : BaseGds
    {
        private readonly Dictionary<int, UFramework.Guide> _dic = new Dictionary<int, UFramework.Guide>();
        /// <summary>
        /// Maps a GroupId to the Ids of its guides, in the order they were read; each list is
        /// created holding one Id.
        /// </summary>
        private readonly Dictionary<int, List<int>> _groupDic = new Dictionary<int, List<int>>();

        public GdsGuide()
        {
        }

        public override void LoadData()
        {
            Guide_ARRAY loader = Guide_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("guide"));
            foreach (var item in loader.Items)
            {
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("Guide 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                    // Only accepted records are grouped, so a duplicate Id never shows up in a
                    // group list.
                    if (_groupDic.ContainsKey(item.GroupId))
                    {
                        _groupDic[item.GroupId].Add(item.Id);
                    }
                    else {
                        var lst = new List<int>();
                        lst.Add(item.Id);
                        _groupDic.Add(item.GroupId,lst);
                    }
                }
            }
        }

        public UFramework.Guide GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.Guide> GetAllItem()
        {
            return _dic;
        }

        public List<int> GetGroupListByGroupId(int groupid)
        {
            if(_groupDic.ContainsKey(groupid)){
                // Returns the live list, so changes by the caller alter the group order the other
                // helpers use.
                return _groupDic[groupid];
            }

            return null;
        }

        public UFramework.Guide GetGroupFirstByGroupId(int groupid)
        {

            var lst=this.GetGroupListByGroupId(groupid);

            if (lst == null) {
                return null;
            }

            return this.GetItemById(lst[0]);
        }

        public UFramework.Guide GetNextGuideByGroupIdAndId(int groupid,int id)
        {
            var lst = this.GetGroupListByGroupId(groupid);

            if (lst == null)
            {
                return null;
            }

            if(lst.Contains(id)){
                // Example: for group list [101, 102, 103], id 102 returns guide 103. Id 103 is
                // last and, like an id outside the group, gives null.
                for (int i = 0; i < lst.Count; i++)
                {
                    if(lst[i]==id && i < lst.Count - 1){
                       return this.GetItemById(lst[i+1]);
                    }
                }
            }

            return null;
        }
    }
}
