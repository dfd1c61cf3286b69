// Stand-in for the Unity engine: AssetBundle (a bundle file's assets are blank placeholders named as asked).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> open = new();
        readonly Dictionary<(string, Type), Object> assets = new();
        internal byte[] bytes;
        internal static AssetBundle FromBytes(string name, byte[] data)
        {
            if (open.Any(b => b.name == name)) { Debug.LogError($"The AssetBundle '{name}' can't be loaded because another AssetBundle with the same files is already loaded."); return null; }
            var b = new AssetBundle { name = name, bytes = data }; open.Add(b); return b;
        }
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? FromBytes(Path.GetFileName(path), File.ReadAllBytes(path)) : null;
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { var r = new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) }; r.isDone = true; return r; }
        public string[] GetAllAssetNames() => assets.Keys.Select(k => k.Item1).Distinct().ToArray();
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            if (assets.TryGetValue((name, type), out var o)) return o;
            // Any name gives a placeholder named after it, which is then cached, whereas Unity
            // returns null for an asset the bundle does not hold.
            return assets[(name, type)] = Resources.Placeholder(Path.GetFileNameWithoutExtension(name), type == typeof(Object) ? typeof(GameObject) : type);
        }
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object { var a = LoadAsset<T>(name); return a == null ? Array.Empty<T>() : new[] { a }; }
        public Object[] LoadAllAssets() => assets.Values.Where(v => v != null).Distinct().ToArray();
        public void Unload(bool unloadAllLoadedObjects)
        {
            open.Remove(this);
            if (unloadAllLoadedObjects) foreach (var a in assets.Values) DestroyNow(a);
            destroyed = true;
        }
    }

    public class AssetBundleManifest : Object
    {
        /// <summary>
        /// Always empty here, unlike Unity, which lists the dependencies recorded in the manifest.
        /// </summary>
        public string[] GetAllDependencies(string assetBundleName) => Array.Empty<string>();
    }
}
