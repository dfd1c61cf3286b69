/*
 * Loads the bundle settings list from the JSON text asset at Resources path
 * data/config/assetBundles and, in Init, indexes each entry by its Name in Configs.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public class AssetBundleConfig : NoObjSingleton<AssetBundleConfig>
    {
        // ReSharper disable once MemberCanBePrivate.Global
        public readonly Dictionary<string, Config> Configs = new Dictionary<string, Config>();

        protected override void Init()
        {
            base.Init();
            const string relativePath = "data/config/assetBundles";
            var textAsset = Resources.Load<TextAsset>(relativePath);
            var list = JsonConvert.DeserializeObject<List<Config>>(textAsset.text);
            foreach (var config in list)
            {
                // Names must be unique. A repeated Name stops Init with ArgumentException, leaving
                // only the entries read before it in Configs.
                if (Configs.ContainsKey(config.Name))
                {
                    throw new ArgumentException("Duplicate Bundle Name");
                }
                Configs[config.Name] = config;
            }
        }

        // ReSharper disable once ClassNeverInstantiated.Global
        public class Config
        {
            /// <summary>
            /// JsonConvert fills these properties from the JSON fields that match their names.
            /// </summary>
            public string Name { get; set; }

            public bool CacheProfile { get; set; }

            public bool AutoLoadMainAsset { get; set; }

            public bool DontDestroy { get; set; }
        }
    }
}
