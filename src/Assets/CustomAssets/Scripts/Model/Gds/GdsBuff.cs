/*
 * Keeps buff config records in a dictionary keyed by Id. LoadData parses the "buff" data config as
 * a Buff_ARRAY protobuf message and adds each entry. GetItemById and GetAllItem then read from
 * that dictionary, so they find nothing before LoadData runs.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    /// <summary>
    /// Buff数据
    /// </summary>
    public class GdsBuff : BaseGds
    {
        private readonly Dictionary<int, UFramework.Buff> _dic = new Dictionary<int, UFramework.Buff>();

        public GdsBuff()
        {
        }

        public override void LoadData()
        {
            UFramework.Buff_ARRAY configs = UFramework.Buff_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance
                .ReadDataConfig("buff"));
            foreach (UFramework.Buff buff in configs.Items)
            {
                // When an Id repeats, the first record is kept and later ones are only logged,
                // since Add would throw on the duplicate key.
                if (_dic.ContainsKey(buff.Id))
                {
                    Debug.LogError("Buff 数据中有Id重复数据!! Id:" + buff.Id);
                    continue;
                }
                _dic.Add(buff.Id, buff);
            }
        }

        public UFramework.Buff GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];
            return null;
        }

        public Dictionary<int, UFramework.Buff> GetAllItem()
        {
            return _dic;
        }
    }
}
