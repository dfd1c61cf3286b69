/*
 * Keeps Language records from the "language" config keyed by their string Id. GdsManager reads
 * Value from them to resolve display text, so lookups work only after LoadData has run.
 */
namespace Assets.CustomAssets.Scripts.Model.Gds
{
    using System.Collections.Generic;
    using UFramework;

    public class GdsLanguage : BaseGds
    {
        /// <summary>
        /// String keys use the default comparer, so matching is case-sensitive.
        /// </summary>
        private readonly Dictionary<string, UFramework.Language> _dic = new Dictionary<string, UFramework.Language>();

        public GdsLanguage()
        {
        }

        public override void LoadData()
        {
            Language_ARRAY loader = Language_ARRAY.Parser.ParseFrom(Assets.CustomAssets.Scripts.Foundation.Common.Singleton<GdsManager>.Instance.ReadDataConfig("language"));
            foreach (var item in loader.Items)
            {
                if (_dic.ContainsKey(item.Id))
                {
                    UnityEngine.Debug.LogError("Language 数据中有Id重复数据!! Id:" + item.Id);
                }
                else
                {
                    _dic.Add(item.Id, item);
                }
            }
        }

        public UFramework.Language GetItemById(string id)
        {
            // A null id makes ContainsKey throw ArgumentNullException; an unknown one returns
            // null.
            if (_dic.ContainsKey(id))
            {
                return _dic[id];
            }
            return null;
        }

        public Dictionary<string, UFramework.Language> GetAllItem()
        {
            return _dic;
        }
    }
}
