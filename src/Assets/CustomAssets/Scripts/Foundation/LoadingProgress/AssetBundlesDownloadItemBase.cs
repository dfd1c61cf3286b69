/*
 * Downloads an asset bundle into Unity's cache once per Url and Version pair and remembers success
 * in PlayerPrefs, so later runs report NeedLoading as false. The loading coroutine waits for
 * Caching.ready, downloads through LoadFromCacheOrDownload and unloads the bundle at once, leaving
 * only the cached copy. The completion handler listens on the shared static LoadingCompleteEvent
 * and writes the key only for this item and only after an error-free download.
 */
using System;
using System.Collections;

using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    public abstract class AssetBundlesDownloadItemBase : LoadingItemBase
    {
        protected abstract int Version { get; }
        protected abstract string Url { get; }

        private bool downloadFailed;

        public override bool NeedLoading
        {
            get { return !PlayerPrefs.HasKey(PlayerPrefsKey); }
        }

        protected virtual string PlayerPrefsKey
        {
            // A Url of U with Version 3 gives "AssetBundle:U:3", so raising Version yields a new
            // key and makes the item load again.
            get { return "AssetBundle:" + Url + ":" + Version; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            LoadingItemBase.LoadingCompleteEvent += OnLoadingCompleteEvent;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            LoadingItemBase.LoadingCompleteEvent -= OnLoadingCompleteEvent;
        }

        protected override IEnumerator ActualLoadingCoroutine()
        {
            // Cleared on each run so an earlier failure cannot block recording a later success.
            downloadFailed = false;

            while (!Caching.ready)
            {
                yield return null;
            }

            using (WWW www = WWW.LoadFromCacheOrDownload(Url, Version))
            {
                yield return www;

                if (www.error != null)
                {
                    Debug.LogError("WWW download had an error:" + www.error);
                    downloadFailed = true;
                    yield break;
                }

                www.assetBundle.Unload(true);
            }
        }

        protected virtual void OnLoadingCompleteEvent(LoadingItemBase loadingItemBase)
        {
            // LoadingCompleteEvent is static and fires for every item, so other items and failed
            // downloads are ignored here.
            if (loadingItemBase != this || downloadFailed)
            {
                return;
            }

            PlayerPrefs.SetInt(PlayerPrefsKey, 1);
        }
    }
}
