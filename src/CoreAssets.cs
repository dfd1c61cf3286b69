/*
 * Keeps a reference-counted list of loaded assets with their path, object and source. The list is
 * hosted on a hidden GameObject that is created on first use and survives scene loads. Adding or
 * finding an entry raises its count, and unloading by path or object lowers it. At zero the entry
 * is removed, and a Resources asset that Unity can unload individually is freed.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using Object = UnityEngine.Object;

public class CoreAssets : MonoBehaviour
{
    private static CoreAssets _this;

    public static CoreAssets Instance {
        get {
            if (_this != null) {
                return _this;
            }
            // HideAndDontSave keeps the host out of the hierarchy and out of saved scenes.
            var go = new GameObject("_Assets");
            DontDestroyOnLoad(go);
            go.hideFlags = HideFlags.HideAndDontSave;
            _this = go.AddComponent<CoreAssets>();
            return _this;
        }
    }

    [Serializable]
    public class Info
    {
        public string Path;
        public Object Asset;
        public int Ref;
        public AssetSource Source;
    }

    private readonly List<Info> _loaded = new List<Info>();

    public void ClearLoaded()
    {
        _loaded.Clear();
    }

    public int Size()
    {
        return _loaded.Count;
    }

    public IEnumerable<Info> GetLoadedAssets()
    {
        return _loaded;
    }

    private int IndexOf(string path)
    {
        // A linear, case-sensitive comparison, so callers pass lowercased paths to match the
        // stored entries.
        for (var i = 0; i < _loaded.Count; i++)
        {
            if (_loaded[i].Path == path)
            {
                return i;
            }
        }

        return -1;
    }

    private int IndexOf(Object asset)
    {
        for (var i = 0; i < _loaded.Count; i++)
        {
            if (_loaded[i].Asset == asset)
            {
                return i;
            }
        }

        return -1;
    }

    private Info GetLoadedAsset(string path)
    {
        var index = IndexOf(path);
        if (index >= 0)
        {
            return _loaded[index];
        }

        return null;
    }

    public Object Find(string path)
    {
        var info = GetLoadedAsset(path);
        if (info != null)
        {
            // A lookup counts as a reference, so each hit needs its own Unload.
            info.Ref++;
            return info.Asset;
        }

        return null;
    }

    protected void OnDestroy() {
        ClearLoaded();
    }

    public void Add(string path, Object asset, AssetSource source)
    {
        var info = GetLoadedAsset(path);

        if (info == null)
        {
            // Starts at 0 and is raised to 1 below. A repeated Add for a path keeps the first
            // asset and source and only adds to the count.
            info = new Info
            {
                Path = path,
                Asset = asset,
                Source = source,
                Ref = 0
            };
            _loaded.Add(info);
        }
        info.Ref++;
    }

    public bool Unload(Object asset)
    {
        Info info = null;

        var index = IndexOf(asset);
        if (index >= 0)
        {
            info = _loaded[index];
        }

        if (info != null)
        {
            info.Ref--;
            // Released only at exactly 0. Example: Add then Find gives 2, so the first Unload
            // returns false and the second removes the entry.
            if (info.Ref == 0)
            {
                Unload(index);
                return true;
            }
        }
        return false;
    }

    public bool Unload(string assetName)
    {
        Info info = null;

        var index = IndexOf(assetName);
        if (index >= 0)
        {
            info = _loaded[index];
        }

        if (info != null)
        {
            info.Ref--;
            if (info.Ref == 0)
            {
                Unload(index);
                return true;
            }
        }
        return false;
    }

    protected void Unload(int index)
    {
        var info = _loaded[index];
        if (info.Asset != null)
        {
			EDebug.Log("[CoreAssets] Unloading Asset " + info.Path);
            switch (info.Source)
            {
                case AssetSource.Resources:
                    // Resources.UnloadAsset does not accept GameObjects, components or bundles.
                    // Those, and every bundle-sourced asset, are only dropped from the list.
                    if (!(info.Asset is GameObject || info.Asset is Component || info.Asset is AssetBundle))
                    {
                        Resources.UnloadAsset(info.Asset);
                    }
                    break;
            }
            info.Asset = null;
        }

        // Swap-with-last removal avoids shifting the list, so entry order is not kept.
        _loaded[index] = _loaded[_loaded.Count - 1];
        _loaded.RemoveAt(_loaded.Count - 1);
    }
}
