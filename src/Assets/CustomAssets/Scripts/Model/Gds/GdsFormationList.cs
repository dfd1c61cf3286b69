/*
 * Loads FormationList records from the "formationlist" config into a map by Id, and GetPositions
 * picks one of a record's nine float lists, Num1 to Num9, by an index n. Lookups depend on
 * LoadData having run during GdsManager's LoadAllGds.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using UFramework;
    using Google.Protobuf.Collections;

    public class GdsFormationList : BaseGds
    {
        private readonly Dictionary<int, UFramework.FormationList> _dic = new Dictionary<int, UFramework.FormationList>();

        public GdsFormationList()
        {
        }

        public override void LoadData()
        {
            FormationList_ARRAY loader = FormationList_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance.ReadDataConfig("formationlist"));
            foreach (var item in loader.Items)
            {
                // A duplicate Id is logged and ignored, keeping the earlier record.
                if (_dic.ContainsKey(item.Id))
                {
                    Debug.LogError("FormationList 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.FormationList GetItemById(int id)
        {
            // Null for an id that was not loaded.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        /// <summary>
        /// Requires an id that exists; otherwise GetItemById returns null and reading any Num field
        /// throws NullReferenceException.
        /// </summary>
        public RepeatedField<float> GetPositions(int id,int n)
        {
            var formationlist=this.GetItemById(id);

            // Values of n from 1 to 9 select Num1 to Num9 directly. Any other value, such as 0 or
            // 12, falls through to the default and returns Num1.
            switch (n) 
            {
                case 1:
                    return formationlist.Num1;
                case 2:
                    return formationlist.Num2;
                case 3:
                    return formationlist.Num3;
                case 4:
                    return formationlist.Num4;
                case 5:
                    return formationlist.Num5;
                case 6:
                    return formationlist.Num6;
                case 7:
                    return formationlist.Num7;
                case 8:
                    return formationlist.Num8;
                case 9:
                    return formationlist.Num9;
                default:
                    return formationlist.Num1;
            }
        }

        public Dictionary<int, UFramework.FormationList> GetAllItem()
        {
            return _dic;
        }
    }
}
