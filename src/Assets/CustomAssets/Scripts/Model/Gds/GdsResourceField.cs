/*
 * Parses the "resourcefield" config from GdsManager into ResourceField records keyed by Id during
 * LoadAllGds. GetItemById and GetAllItem read the resulting map and see nothing before it is
 * filled.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UFramework;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Model.Gds
{


    public class GdsResourceField : BaseGds
    {

        readonly Dictionary<int, UFramework.ResourceField> _dic = new Dictionary<int, UFramework.ResourceField>();

        public GdsResourceField()
        {
            
        }

        public override void LoadData()
        {
            ResourceField_ARRAY loader = ResourceField_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("resourcefield"));
            foreach (var item in loader.Items)
            {
                // If an Id is already present, the new record is logged and discarded, so the
                // first one wins.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("ResourceField 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.ResourceField GetItemById(int id)
        {
            // Returns null when the id is missing.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<int, UFramework.ResourceField> GetAllItem()
        {
            // Returns the same dictionary the lookups use.
            return _dic;
        }

    }

}
