/*
 * Tracks the asset bundles unpacked under one versioned folder and serves assets out of them.
 * Init, run from Start, picks the platform name, sets AssetbundlePath to the unzip folder plus the
 * game version, and hooks ClearAllBundles to restart. InitBundleInfos then registers one
 * AssetBundleInfo per file in that folder. It starts a coroutine that opens the bundles one after
 * another with a frame wait between them, and sets IsAssetBundleReady and calls back when all are
 * done. Lookups by bare asset name scan the registered bundles' cached assets and name lists.
 * Bundle-specific and async loads read and replace entries in the same _bundles dictionary, which
 * all methods share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using Newtonsoft.Json.Utilities;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public class AssetBundleManager : Singleton<AssetBundleManager>
    {
        public enum EUnpackMode
        {
            None = 0,
            Auto,
        }

        /// <summary>
        /// Per-bundle state, keyed by the bundle's file name: the opened bundle, its full asset
        /// paths as listed by the bundle, and a cache of already loaded objects.
        /// </summary>
        public class AssetBundleInfo
        {
            public AssetBundle Bundle { get; set; }

            public string Id { get; set; }

            public string[] AssetNames = new string[] { };

            public readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

            /// <summary>
            /// Set when opening the file produced no bundle, so the startup loop stops picking this
            /// entry.
            /// </summary>
            public bool NoBundle;

            public bool Unload { get; set; }

            public bool IsProfileLoaded
            {
                get { return Bundle != null; }
            }

            /// <summary>
            /// True while LoadAssetBundleContent runs for this entry; the startup loop does not
            /// count or pick entries in this state.
            /// </summary>
            public bool IsLoadingContent { get; set; }

            public bool IsContentLoaded()
            {
                return Assets.Count > 0;
            }

            public string GetFileFullPath(string rootPath)
            {
                return Path.Combine(rootPath, Id);
            }

            /// <summary>
            /// Fills the cache only when it is empty and the bundle is open. Keys are lowercased
            /// object names, so when two objects differ only by case, the later one in the returned
            /// array overwrites the earlier.
            /// </summary>
            public void LoadAllAssets()
            {
                if (Assets.Count == 0 && Bundle != null)
                {
                    Object[] allAssets = Bundle.LoadAllAssets();
                    foreach (Object asset in allAssets)
                    {
                        Assets[asset.name.ToLower()] = asset;
                    }
                }
            }
        }


        #region 成员及属性
        protected AssetBundleManifest Manifest;
        private bool _assetBundleReady;

        private string _gameVersion;
        private string _platform;
        public string AssetbundlePath;

        /// <summary>
        /// Keyed by file name as found on disk; InitBundleInfos creates entries and LoadAssetBundle
        /// replaces them wholesale.
        /// </summary>
        private readonly Dictionary<string, AssetBundleInfo> _bundles = new Dictionary<string, AssetBundleInfo>();

        public bool IsAssetBundleReady
        {
            get { return _assetBundleReady; }
        }
        #endregion

        /// <summary>
        /// Needs AssetbundlePath, which Init sets from Start. Registering a name again replaces its
        /// entry with a fresh, unopened one.
        /// </summary>
        public void InitBundleInfos(Action completeCallBack = null)
        {
            _assetBundleReady = false;
            DirectoryInfo tDirectoryInfo = new DirectoryInfo(AssetbundlePath);
            // A missing folder counts as nothing to load: readiness is set and the callback runs
            // synchronously, before this method returns.
            if (!tDirectoryInfo.Exists)
            {
                _assetBundleReady = true;
                if (completeCallBack != null) completeCallBack();
                return;
            }
            FileInfo[] tFileInfos = tDirectoryInfo.GetFiles();
            foreach (var fileInfo in tFileInfos)
            {
                // The manifest and any .txt files in the folder are not registered as bundles.
                if (fileInfo.Name.Equals(ManifestName) || fileInfo.Name.EndsWith(".txt")) continue;
                AssetBundleInfo tAssetBundleInfo = new AssetBundleInfo();
                tAssetBundleInfo.Id = fileInfo.Name;
                _bundles[fileInfo.Name] = tAssetBundleInfo;
            }
            // When the folder exists the callback is deferred to the coroutine, so callers must
            // not assume readiness when this returns.
            StartCoroutine(LoadAssetBundles(completeCallBack));
        }

        /// <summary>
        /// Opens the manifest bundle on first need and keeps it. If the file is absent, Manifest
        /// stays null and a later call tries again.
        /// </summary>
        protected void LoadBundleManifest()
        {
            if (Manifest == null)
            {
                string tFullPath = Path.Combine(AssetbundlePath, ManifestName);
                if (File.Exists(tFullPath))
                {
                    AssetBundle tAssetBunde = AssetBundle.LoadFromFile(tFullPath);
                    EDebug.Log("Manifest File:" + (tFullPath));
                    Object tObject = tAssetBunde.LoadAsset("AssetBundleManifest");
                    Manifest = tObject as AssetBundleManifest;
                }
            }
        }

        private IEnumerator LoadAssetBundles(Action completeCallBack)
        {
            DateTime beginTime = DateTime.Now;
            // A single-element array, so the content callback lambda can decrement the same
            // counter that the final WaitUntil reads. It starts at the number of entries that are
            // not open and not loading, and each bundle handled below subtracts one. Example:
            // three files where one fails to open give 3, then 2 after the failure, then 0 after
            // the other two.
            int[] count = { _bundles.Count(item => !item.Value.IsProfileLoaded && !item.Value.IsLoadingContent) };
            // The loop ends once every entry is open, marked NoBundle, or busy loading content.
            while (_bundles.Count(item => !item.Value.IsProfileLoaded && !item.Value.IsLoadingContent && !item.Value.NoBundle) > 0)
            {
                {
                    // Picks the first entry in dictionary order that is neither open nor marked as
                    // failed.
                    AssetBundleInfo tBundleInfo = _bundles.First(item => !item.Value.IsProfileLoaded && !item.Value.NoBundle).Value;
                    if (tBundleInfo != null)
                    {
                        string tFullPath = tBundleInfo.GetFileFullPath(AssetbundlePath);
                        AssetBundleCreateRequest tRequest = AssetBundle.LoadFromFileAsync(tFullPath);
                        yield return tRequest;
                        AssetBundle tAssetBunde = tRequest.assetBundle;
                        if (tAssetBunde != null)
                        {
                            tBundleInfo.Bundle = tAssetBunde;
                            tBundleInfo.AssetNames = tBundleInfo.Bundle.GetAllAssetNames();

                            // Bundles listed in AssetBundleConfig with AutoLoadMainAsset also get
                            // the GameObject named like the bundle cached under the bundle id.
                            if (AssetBundleConfig.Instance.Configs.ContainsKey(tBundleInfo.Id))
                            {
                                AssetBundleConfig.Config bundleConfig = AssetBundleConfig.Instance.Configs[tBundleInfo.Id];
                                if (bundleConfig.AutoLoadMainAsset)
                                {
                                    // The bundle is already open here, so LoadAssetBundle reports
                                    // at once and this callback runs, decrementing the counter
                                    // before the loop goes on.
                                    yield return LoadAssetBundleContent(
                                tBundleInfo.Id,
                                success =>
                                {
                                    tBundleInfo.Assets[tBundleInfo.Id] = tAssetBunde.LoadAsset<GameObject>(tBundleInfo.Id);
                                    count[0]--;
                                });
                                }
                                else
                                {
                                    count[0] -= 1;
                                }
                            }
                            else
                            {
                                count[0] -= 1;
                            }

                        }
                        else
                        {
                            // Marking failure keeps the loop from picking this entry again.
                            tBundleInfo.NoBundle = true;
                            count[0] -= 1;
                        }
                    }
                }
                // The one-frame gap after each bundle spreads the file opens across frames.
                yield return new WaitForEndOfFrame();
            }
            // Holds readiness back until every counted bundle has reported.
            yield return new WaitUntil(() => count[0] == 0);

            _assetBundleReady = true;

            if (completeCallBack != null) completeCallBack();

            DateTime endTime = DateTime.Now;
            EDebug.Log("LoadAssetBundlesNeedTime + "+ (endTime - beginTime).TotalMilliseconds);
        }
       
        /// <summary>
        /// Searches bundles in dictionary order, and the first match wins. Matching uses the bare
        /// lowercase name, so "Hero" finds "assets/prefabs/hero.prefab". Cached objects are checked
        /// before the bundle's name list. The uncached path loads with the caller's original
        /// spelling and does not add the result to the cache.
        /// </summary>
        public T LoadAsset<T>(string assetName) where T : Object
        {
            string tLowerName = assetName.ToLower();
            foreach (AssetBundleInfo tBundleInfo in _bundles.Values)
            {
                if (tBundleInfo == null) continue;
                foreach (var pair in tBundleInfo.Assets)
                {
                    if (GetAssetsNameInBundle(pair.Key) == tLowerName)
                    {
                        return pair.Value as T;
                    }
                }
                int tIndex = tBundleInfo.AssetNames.IndexOf(item => GetAssetsNameInBundle(item) == tLowerName);
                if (tIndex >= 0)
                {
                    return tBundleInfo.Bundle.LoadAsset<T>(assetName);
                }
            }
            return null;
        }
        /// <summary>
        /// Like LoadAsset but skips the cache and returns the asset with its sub-assets; null when
        /// no registered bundle lists the name.
        /// </summary>
        public T[] LoadAssetWithSubAssets<T>(string assetName) where T : Object
        {
            string tLowerName = assetName.ToLower();
            foreach (AssetBundleInfo tBundleInfo in _bundles.Values)
            {
                int tIndex = tBundleInfo.AssetNames.IndexOf(item => GetAssetsNameInBundle(item) == tLowerName);
                if (tIndex >= 0)
                {
                    return tBundleInfo.Bundle.LoadAssetWithSubAssets<T>(assetName);
                }
            }
            return null;
        }

        /// <summary>
        /// Reduces a path to a lowercase name without folder or extension. For example,
        /// "Assets/UI/Main.Panel.prefab" becomes "main", because only the text before the first dot
        /// is kept.
        /// </summary>
        private static string GetAssetsNameInBundle(string path)
        {
            string tResult = path.ToLower();
            if (tResult.Contains("/"))
            {
                tResult = tResult.Substring(tResult.LastIndexOf("/", StringComparison.Ordinal) + 1);
            }
            if (tResult.Contains("."))
            {
                tResult = tResult.Split('.')[0];
            }

            return tResult;
        }

        /// <summary>
        /// An unknown bundle name throws KeyNotFoundException from the indexer rather than reaching
        /// the null check.
        /// </summary>
        public T LoadAsset<T>(string bundlePath, string assetName) where T : Object
        {
            AssetBundleInfo tBundleInfo = _bundles[bundlePath];
            if (tBundleInfo == null) return null;
            return LoadInternal<T>(tBundleInfo, assetName);
        }

        public string[] GetAllAssetNames(string bundleName)
        {
            if (_bundles.ContainsKey(bundleName))
            {
                AssetBundleInfo tBundleInfo = _bundles[bundleName];
                return tBundleInfo.AssetNames;
            }
            // An unregistered name yields a one-element array holding the literal "Null", not an
            // empty array.
            return new string[] { "Null" };
        }



        /// <summary>
        /// Synchronous load from one bundle. It logs and returns null when the bundle is not open,
        /// serves the lowercase cache key first, and otherwise checks the manifest's dependencies
        /// before loading.
        /// </summary>
        private T LoadInternal<T>(AssetBundleInfo info, string assetName) where T : Object
        {
            string tLowerName = assetName.ToLower();
            if (info == null) return null;
            if (!info.IsProfileLoaded)
            {
                Debug.LogFormat("[AssetBundleDriver] Sync load failed for path:{0} because bundle {1} is not loaded!", assetName, info.Id);
                return null;
            }
            if (info.Assets.ContainsKey(tLowerName)) return info.Assets[tLowerName] as T;

            // Dependencies are looked up by info.Bundle.name; with no manifest file the check is
            // skipped.
            LoadBundleManifest();

            // Every dependency must already be registered and have its bundle open; otherwise this
            // throws instead of loading it on demand.
            string[] tArr = Manifest != null ? Manifest.GetAllDependencies(info.Bundle.name) : null;
            if (tArr != null && tArr.Length > 0 && tArr.Any(dependency => !_bundles.ContainsKey(dependency) || !_bundles[dependency].IsProfileLoaded))
            {
                throw new Exception("why r u here? we should load all the dependencies at begain");
            }
            return info.Bundle.LoadAsset<T>(assetName);
        }

        public Coroutine LoadAsync<T>(string assetName, Action<T> callback, bool track = true) where T : Object
        {
            return StartCoroutine(DoLoadAsync(assetName, callback));
        }

        /// <summary>
        /// A null or empty name finishes without calling back. Otherwise, when the name lookup
        /// fails, assetName is treated as a bundle name: that bundle is opened and the lookup is
        /// repeated, which succeeds only if an asset inside has that bare name.
        /// </summary>
        private IEnumerator DoLoadAsync<T>(string assetName, Action<T> callback) where T : Object
        {
            if (!string.IsNullOrEmpty(assetName))
            {
                T loaded = LoadAsset<T>(assetName);
                if (loaded == null && _bundles.ContainsKey(assetName))
                {
                    yield return LoadAssetBundleContent(
                            assetName,
                            success =>
                            {
                                if (success)
                                {
                                    loaded = this.LoadAsset<T>(assetName);
                                }
                            }
                        );
                }
                // The callback always comes at least one frame later, even on a hit, and receives
                // null if nothing matched.
                yield return new WaitForEndOfFrame();
                if (callback != null) callback(loaded);
            }
            yield return new WaitForEndOfFrame();
        }

        /// <summary>
        /// Both public entry points run the same coroutine; the callback gets a success flag and
        /// the opened bundle.
        /// </summary>
        public Coroutine LoadScene(string bundleName, Action<bool, AssetBundle> callback)
        {
            return StartCoroutine(LoadAssetBundle(bundleName, callback));
        }

        public Coroutine LoadAssetBundleAsync(string bundleName, Action<bool, AssetBundle> callback)
        {
            return StartCoroutine(LoadAssetBundle(bundleName, callback));
        }

        /// <summary>
        /// An unregistered name throws from the indexer. An already open bundle is reported at once
        /// without yielding. Opening a new one replaces the entry with a fresh AssetBundleInfo, so
        /// its cache, NoBundle and IsLoadingContent start over.
        /// </summary>
        private IEnumerator LoadAssetBundle(string bundleName, Action<bool, AssetBundle> callback)
        {
            if (!_bundles[bundleName].IsProfileLoaded)
            {
                string tPath = Path.Combine(AssetbundlePath, bundleName);
                if (File.Exists(tPath))
                {
                    AssetBundleCreateRequest tCreateRequest = AssetBundle.LoadFromFileAsync(tPath);
                    yield return tCreateRequest;
                    if (tCreateRequest.assetBundle == null)
                    {
                        callback(false, null);
                        yield break;
                    }
                    AssetBundleInfo info = new AssetBundleInfo
                    {
                        Bundle = tCreateRequest.assetBundle,
                        Id = bundleName,
                        AssetNames = tCreateRequest.assetBundle.GetAllAssetNames(),
                    };
                    _bundles[bundleName] = info;
                    callback(true, info.Bundle);
                    yield break;
                }
                else
                {
                    callback(false, null);
                    yield break;
                }
            }
            callback(true, _bundles[bundleName].Bundle);
        }

        private IEnumerator LoadAssetBundleContent(string bundleName, Action<bool> callback)
        {
            // This flag keeps LoadAssetBundles from counting or picking the entry until the
            // completion callback clears it on whichever entry is registered at that time.
            _bundles[bundleName].IsLoadingContent = true;

            Action<bool, AssetBundle> onAssetBundleOk = (ok, bundle) =>
            {
                _bundles[bundleName].IsLoadingContent = false;

                if (callback != null) callback(true);
            };
            yield return LoadAssetBundle(bundleName, onAssetBundleOk);
        }

        /// <summary>
        /// Loads and instantiates a fixed asset from the "building" bundle, then unloads that
        /// bundle with true, which also unloads the assets loaded from it; the dictionary entry
        /// remains.
        /// </summary>
        public void TestUnload()
        {
            GameObject go = _bundles["building"].Bundle.LoadAsset<GameObject>("Building_400000_0");
            GameObject gog = GameObject.Instantiate(go);
            _bundles["building"].Bundle.Unload(true);
            if (_bundles["building"].Bundle == null)
            {
                Debug.LogFormat("{0}", null);
            }
            Debug.LogFormat("{0}", _bundles.Count);
        }

        /// <summary>
        /// Takes a bundle name; bundles configured as DontDestroy are kept.
        /// </summary>
        public void UnloadAsset(string assetName)
        {
            if (!_bundles.ContainsKey(assetName) || _bundles[assetName].Bundle == null) return;
            if (AssetBundleConfig.Instance.Configs.ContainsKey(assetName)
                && AssetBundleConfig.Instance.Configs[assetName].DontDestroy) return;
            // Unload(false) leaves objects already loaded from the bundle in memory.
            _bundles[assetName].Bundle.Unload(false);
            // With AssetNames emptied, name lookups skip this bundle, though its Assets cache
            // still answers LoadAsset.
            _bundles[assetName].AssetNames = new string[] { };
        }

        /// <summary>
        /// Unloads every open bundle together with its loaded objects, then drops all entries, so
        /// InitBundleInfos must run again before lookups find anything.
        /// </summary>
        public void ClearAllBundles()
        {
            if (_bundles != null)
            {
                foreach (var bundle in _bundles.Values)
                {
                    if (bundle.Bundle != null) bundle.Bundle.Unload(true);
                }
                _bundles.Clear();
            }
        }
        #region 流程

        /// <summary>
        /// The platform folder plus the app version names the manifest file inside AssetbundlePath.
        /// </summary>
        protected string ManifestName
        {
            get { return _platform + "/" + Application.version; }
        }

        protected void Start()
        {
            Init();
        }

        protected void Init()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    _platform = "android";
                    break;
                case RuntimePlatform.IPhonePlayer:
                    _platform = "ios";
                    break;
                // Platforms other than Android and iOS fall back to "android".
                default:
                    _platform = "android";
                    break;
            }

            _gameVersion = Utility.Instance.GameVersion;
            // Matches the folder AssetUnZip writes into: UnZipBundlePath, then the game version.
            AssetbundlePath = ResourceUpdateConsts.UnZipBundlePath + "/" + Utility.Instance.GameVersion;

            NoObjSingleton<RestartStrategy>.Instance.RegRestartCallback(ClearAllBundles);
        }
        #endregion


    }
}
