using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public static class Assets
    {
		/// <summary>
		/// Holds the last Resources.UnloadUnusedAssets operation, so overlapping cleanup requests
		/// share it instead of starting another.
		/// </summary>
		private static AsyncOperation _cleanupTask;
		/// <summary>
		/// Maps a path, with the caller's case kept, to its registered delegates; one path can hold
		/// the same delegate more than once.
		/// </summary>
		private static readonly Dictionary<string, List<Action<Object>>> AssetLoadedCallbacks = new Dictionary<string, List<Action<Object>>>();
		public struct Options
        {
            public string PublicKey;
            public Action<string> OnError;
        }

        /// <summary>
        /// A static class has no MonoBehaviour to run coroutines on, so they are started through
        /// Utility.
        /// </summary>
        private static Coroutine StartCoroutine(IEnumerator em) {
            return Utility.UtilityStartCoroutine(em);
        }

        public static AsyncOperation FlushAllAndUnload()
        {
            // Empties the tracking list without unloading each entry, so the cleanup that follows
            // frees only what nothing else still references.
            CoreAssets.Instance.ClearLoaded();
            return UnloadUnusedAssets();
        }

        /// <summary>
        /// Does nothing if cleanup task already running.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            // A new cleanup starts only when none exists or the previous one has finished; while
            // one runs, every caller gets the same operation to wait on.
            if (_cleanupTask == null || _cleanupTask.isDone)
            {
				Log("[CoreAssets] Running cleanup task");
                _cleanupTask = Resources.UnloadUnusedAssets();
            }
           return _cleanupTask;
        }

        public static void Log(string fmt, params object[] args) {
        }
		private static GameObject _missingObject;
		private static Texture2D _missingTexture;
		public static Texture MissingTexture {
			get {
				if (_missingTexture != null) {
					return _missingTexture;
				}
				// A 2x2 checker of green and magenta. Repeat wrapping with point filtering keeps
				// the squares hard-edged when tiled. It is built once and reused.
				_missingTexture = new Texture2D(2, 2) {wrapMode = TextureWrapMode.Repeat, filterMode = FilterMode.Point};
				_missingTexture.SetPixel(0, 0, Color.green);
				_missingTexture.SetPixel(1, 1, Color.green);
				_missingTexture.SetPixel(1, 0, Color.magenta);
				_missingTexture.SetPixel(0, 1, Color.magenta);
				_missingTexture.Apply();
				return _missingTexture;
			}
		}

        public static List<string> GetLoadedAssets()
        {
            var retList = new List<string>();
            foreach (var asset in CoreAssets.Instance.GetLoadedAssets())
            {
                retList.Add(asset.Path);
            }
            return retList;
        }

        public static bool Unload(string path)
        {
            // The bundle manager gets the path as given. The tracking list is keyed by lowercase
            // paths, because DoLoadAsync tracks pathLower, so it gets the path lowercased. Returns
            // true only when this call drops the tracked count to zero.
            Singleton<AssetBundleManager>.Instance.UnloadAsset(path);//卸载managerList
            return CoreAssets.Instance.Unload(path.ToLower());//卸载loadList
        }

        public static bool Unload(Object asset)
        {
            // Matches the tracked entry by object rather than path; CoreAssets.Unload applies the
            // same count rules.
            return CoreAssets.Instance.Unload(asset);
        }

        private static void Track(string path, Object obj, AssetSource src)
        {
            // Null results are not tracked, so a failed async load leaves no entry to Unload.
            if (obj != null)
            {
                CoreAssets.Instance.Add(path, obj, src);
            }
        }

        private static Object Find(string path)
        {
            // Every hit raises the entry's reference count in CoreAssets, so each successful
            // lookup needs a matching Unload.
            return CoreAssets.Instance.Find(path);
        }

        private static GameObject MissingObject {
            get {
                if (_missingObject == null) {
                    _missingObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
                    _missingObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    _missingObject.GetComponent<Renderer>().material.shader = Shader.Find("Diffuse");
                    _missingObject.GetComponent<Renderer>().material.mainTexture = MissingTexture;
                    Object.Destroy(_missingObject.GetComponent<BoxCollider>());
                }
                return _missingObject;
            }
        }

        /// <summary>
        /// An experimental API. Useful for loading resources such as Sprites.
        /// </summary>
        public static T ReturnType<T>(Object asset) where T : Object
        {
            var convertType = typeof (T);
            return (T)ReturnType(asset, convertType);
        }

        /// <summary>
        /// An experimental API. Useful for loading resources such as Sprites.
        /// </summary>
        public static Object ReturnType(Object asset, Type type)
        {
            if (asset == null)
            {
                return null;
            }
            // If asset's actual type matches convert type, just return it.
            if (type.IsInstanceOfType(asset))
            {
                return asset;
            }

            // Otherwise check to see if this as a game object and we can search for a component.
            var go = asset as GameObject;
            // Example: a prefab requested as SpriteRenderer returns that component. Requested as
            // Sprite, which is not a Component, it falls through to null, so sprite loads read the
            // SpriteRenderer themselves.
            if (go != null)
            {
                if (type.IsSubclassOf(typeof(Component)))
                {
                    return go.GetComponent(type);
                }
            }

            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Never returns a surrogate. A null or empty path gives null rather than an empty
            // array.
            return LoadAllInternal<T>(path, false, true);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load<T>(path, DefaultSurrogate);
        }

        private const bool DefaultSurrogate = false;
        public static T Load<T>(string path, bool bReturnSurrogate) where T : Object
        {
            return LoadInternal<T>(path, bReturnSurrogate, true);
        }

        private static T LoadInternal<T>(string path, bool bReturnSurrogate, bool checkBundle) where T : Object
        {
            if (string.IsNullOrEmpty(path))
                return (T)(object)null;

            var pathLower = path.ToLower();
            // Only an asset that is already tracked is found here; this method never tracks what
            // it loads, so repeated calls go back to the bundle or Resources.
            var retVal = Find(pathLower);
            if (retVal != null)
            {
                // A tracked hit has already had its reference count raised by Find before it is
                // converted to T.
                return ReturnType<T>(retVal);
            }

            if (retVal == null && checkBundle)
            {
                retVal = LoadFromBundle<T>(pathLower);
            }

            if (retVal == null)
            {
                // A Sprite is taken from the SpriteRenderer on a Resources prefab at the path. A
                // sprite stored directly as a Resources asset is not found this way. Resources
                // receives the path in its original case.
                if (typeof (T) == typeof (Sprite))
                {
                    var sprite = Resources.Load<SpriteRenderer>(path);
                    if (sprite != null)
                    {
                        retVal = sprite.sprite;
                    }
                }
                else
                {
                    retVal = Resources.Load<T>(path);
                }

                Log("[CoreAssets] Resources Loaded: " + path + " : " + typeof(T).Name + " (" + Time.realtimeSinceStartup + "s)");
            }

            if (retVal == null)
            {
                if (bReturnSurrogate)
                {
                    // The cube then goes through ReturnType below. For T of GameObject it comes
                    // back as is, and for a Component type such as Renderer its component is
                    // returned. For a type such as Texture2D the result is still null.
                    retVal = MissingObject;
                }
                if (retVal == null)
                {
                    Debug.LogWarning("[CoreAssets] Can't find: " + path + "  type: " + typeof(T).Name);
                }
            }

            return ReturnType<T>(retVal);
        }

        private static T[] LoadAllInternal<T>(string path, bool bReturnSurrogate, bool checkBundle) where T : Object
        {
            if (string.IsNullOrEmpty(path))
                return null;

            var pathLower = path.ToLower();
            T[] retVals = null;

            //处理ASSETBUNDLE 此处换成加载指定bundle的所有内容
            if (checkBundle)
            {
                // The bundle is searched by bare file name, so files with the same name in
                // different folders resolve to the same bundle asset.
                var assetName = GetAssetsNameInBundle(pathLower);
                retVals = Singleton<AssetBundleManager>.Instance.LoadAssetWithSubAssets<T>(assetName);
            }

            //处理 RESOURCE
            if (retVals == null || retVals.Length == 0)
            {
                // Reached when the bundle gives null or an empty array; again uses the caller's
                // original-case path.
                retVals = Resources.LoadAll<T>(path);
                Log("[CoreAssets] Resources Loaded: " + path + " : " + typeof(T).Name + " (" + Time.realtimeSinceStartup + "s)");
            }
            return retVals;
        }
        /// <summary>
        /// The first asset of the bundle asset named by the path's bare file name, or null.
        /// </summary>
        private static T LoadFromBundle<T>(string pathLower) where T : Object
        {
            var bundleAssets = Singleton<AssetBundleManager>.Instance.LoadAssetWithSubAssets<T>(GetAssetsNameInBundle(pathLower));
            return bundleAssets != null && bundleAssets.Length > 0 ? bundleAssets[0] : null;
        }

        /// <summary>
        /// 将url格式化为assetbundle内部的name
        /// </summary>
        private static string GetAssetsNameInBundle(string path)
        {
            // Example: "UI/Icons/Hero.png" becomes "ui/icons/hero.png", then "hero.png" after the
            // last slash, then "hero". With several dots, as in "a.b.c", only "a" is kept.
            var assetName = path.ToLower();
            if (assetName.Contains("/"))
            {
                assetName = assetName.Substring(assetName.LastIndexOf("/", StringComparison.Ordinal) + 1);
            }
            if (assetName.Contains("."))
            {
                assetName = assetName.Split('.')[0]; //去掉后缀
            }
            return assetName;
        }

        public static Coroutine LoadMultiAsync<T>(string[] paths, Action<T[]> callback) where T : Object
        {
            return StartCoroutine(DoLoadMultiAsync(paths, callback));
        }

        private static IEnumerator DoLoadMultiAsync<T>(string[] paths, Action<T[]> callback, bool track = true) where T : Object
        {
            // Results keep the order of paths. A path that fails leaves null in its slot, and an
            // empty paths array gives the callback an empty result.
            var objectList = new T[(paths.Length)];
            for (var i = 0; i < paths.Length; i++)
            {
                // Copy of the loop index, so each lambda writes its own slot rather than reading
                // the shared loop variable.
                int i1 = i;

                // Yielding the returned Coroutine waits for that load to finish, so the paths load
                // one after another, not in parallel.
                yield return LoadAsync<T>(paths[i], (T asset) => { objectList[i1] = asset; }, track);
            }
            if (callback != null)
            {
                callback(objectList);
            }
        }

        /// <summary>
        /// 注册一个资源的回调方法
        /// </summary>
        public static void RegisterAssetLoadedCallback(string path, Action<Object> assetLoadedDelegate)
        {
            // Paths are used as given, with no lowercasing, so register and unregister calls must
            // match in spelling and case.
            List<Action<Object>> callbacks;
            if (!AssetLoadedCallbacks.TryGetValue(path, out callbacks))
            {
                callbacks = new List<Action<Object>>();
                AssetLoadedCallbacks[path] = callbacks;
            }
            callbacks.Add(assetLoadedDelegate);
        }

        /// <summary>
        /// 反注册一个资源的回调方法
        /// </summary>
        public static void UnregisterAssetLoadedCallback(string path, Action<Object> assetLoadedDelegate)
        {
            List<Action<Object>> callbacks;
            if (!AssetLoadedCallbacks.TryGetValue(path, out callbacks))
            {
                return;
            }
            // Removes one occurrence of the delegate. The key is dropped once its list is empty.
            callbacks.Remove(assetLoadedDelegate);
            if (callbacks.Count == 0)
            {
                AssetLoadedCallbacks.Remove(path);
            }
        }

        public static Coroutine LoadAsync<T>(string path, Action<T> callback, bool track = true) where T : Object
        {
            // The bundle is always checked first here. track decides whether the result is
            // recorded and counted in CoreAssets.
            return StartCoroutine(DoLoadAsync(path, callback, track, true));
        }

        public static Coroutine LoadSceneAsync(string sceneName, Action<string> callback)
        {
            return Assets.StartCoroutine(DoLoadSceneAsync(sceneName, callback));
        }

        private static IEnumerator DoLoadSceneAsync(string sceneName, Action<string> callback)
        {
            var assetName = GetAssetsNameInBundle(sceneName);
            const AssetSource src = AssetSource.Bundle;

            yield return null;
        }

        private static IEnumerator DoLoadAsync<T>(string path, Action<T> callback, bool track, bool checkBundle) where T : Object
        {
            // Stays null for a null or empty path; the callback still runs, with null.
            T retVal = null;

            if (!string.IsNullOrEmpty(path))
            {
                var pathLower = path.ToLower();

                var src = AssetSource.Resources;

                var checkedBundle = false;

                if (checkBundle)
                {
                    // The bundle load completes within this frame; only the Resources branches
                    // below spread over frames.
                    retVal = LoadFromBundle<T>(pathLower);
                    if (retVal != null)
                    {
                        src = AssetSource.Bundle;
                    }
                }

                if (retVal == null)
                {
                    src = AssetSource.Resources;
                    if (typeof(T) == typeof(Sprite))
                    {
                        // As in LoadInternal, a Sprite comes from the SpriteRenderer on a prefab,
                        // here loaded as a GameObject. The request is polled once per frame until
                        // it is done.
                        ResourceRequest request = Resources.LoadAsync<GameObject>(path);
                        while (!request.isDone)
                        {
                            yield return null;
                        }
                        var gameObj = request.asset as GameObject;
                        if (gameObj != null)
                        {
                            var sp = gameObj.GetComponent<SpriteRenderer>().sprite;
                            retVal = sp as T;
                        }
                    }
                    else
                    {
                        ResourceRequest load = Resources.LoadAsync<T>(path);
                        while (!load.isDone)
                        {
                            yield return null;
                        }

                        if (load != null)
                        {
                            retVal = (T)load.asset;
                        }
                    }
                    Log("[CoreAssets] Loaded Async: " + path + " : " + typeof (T).Name + " (" + Time.realtimeSinceStartup + "s)");
                }

                // Records the lowercase path so later Find and Unload by path match it; Track
                // ignores a null result.
                if (track)
                {
                    Track(pathLower, retVal, src);
                }
            }

            if (callback != null)
            {
                // ReturnType on a T value returns it unchanged or null, so callers receive only T
                // or null.
                callback(ReturnType<T>(retVal));
            }
        }

        /// <summary>
        /// Check for an asset existing without actually trying to load it
        /// </summary>
        public static bool Exists(string path)
        {
            // Uses the path as given, with no lowercasing, and consults Resources only, not
            // bundles.
            var exists = Resources.Load(path) != null;
            return exists;
        }
    }
}
