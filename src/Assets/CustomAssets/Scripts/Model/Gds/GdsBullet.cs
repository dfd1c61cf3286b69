/*
 * Loads bullet config records from the "bullet" data config, parsed as a Bullet_ARRAY protobuf
 * message, into a dictionary keyed by Id. GetItemById and GetAllItem read that dictionary, so
 * LoadData has to run first or both see an empty table.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Gds
{
    /// <summary>
    /// Bullet数据
    /// </summary>
    public class GdsBullet : BaseGds
    {
        private readonly Dictionary<int, UFramework.Bullet> _dic = new Dictionary<int, UFramework.Bullet>();

        public GdsBullet()
        {
        }

        public override void LoadData()
        {
            UFramework.Bullet_ARRAY configs = UFramework.Bullet_ARRAY.Parser.ParseFrom(Singleton<GdsManager>.Instance
                .ReadDataConfig("bullet"));
            foreach (UFramework.Bullet bullet in configs.Items)
            {
                // When two records share an Id, the first one added is kept and the rest are
                // logged and skipped.
                if (_dic.ContainsKey(bullet.Id))
                {
                    Debug.LogError("Bullet 数据中有Id重复数据!! Id:" + bullet.Id);
                    continue;
                }
                _dic.Add(bullet.Id, bullet);
            }
        }

        public UFramework.Bullet GetItemById(int id)
        {
            if (_dic.ContainsKey(id))
                return _dic[id];
            return null;
        }

        public Dictionary<int, UFramework.Bullet> GetAllItem()
        {
            return _dic;
        }
    }
}
