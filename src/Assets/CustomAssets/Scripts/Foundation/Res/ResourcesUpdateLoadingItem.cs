/*
 * A loading step that finishes once asset bundle unpacking reports completion. OnEnable subscribes
 * to the unzip, gds and progress callbacks. ActualLoadingCoroutine yields one frame, then yields
 * each frame until _assetBundleUpdateOk is set, and logs the elapsed milliseconds. The gds flag is
 * recorded, but the coroutine waits only on the asset bundle flag.
 */
using System;
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public class ResourcesUpdateLoadingItem : LoadingItemBase
    {
        bool _gdsUpdateOK;
        bool _assetBundleUpdateOk;

        long _allDownloadSize;
        private void OnResUpdateOk()
        {
            _assetBundleUpdateOk = true;
        }
        private void OnResUnZipOk()
        {
            _assetBundleUpdateOk = true;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            AssetUnZip.AllAssetsBundleUnZipOk += OnResUnZipOk;
            GdsUpdate.AllGdsUpdateOk += AllGdsUpdateOk;
            ResourceUpdate.OnResUpdateProgress += OnResUpdateProgress;
            _allDownloadSize = 0;
        }

        /// <summary>
        /// Keeps the first nonzero total reported; a first report of 10 of 500 bytes fixes it at
        /// 500 until OnEnable or OnDisable resets it.
        /// </summary>
        void OnResUpdateProgress(long downloaded, long total)
        {
            if (_allDownloadSize > 0)
                return;
            _allDownloadSize = total;
        }

        void AllGdsUpdateOk()
        {
            _gdsUpdateOK = true;
        }
        protected override void OnDisable()
        {
            base.OnDisable();
            _allDownloadSize = 0;
            AssetUnZip.AllAssetsBundleUnZipOk -= OnResUnZipOk;
            GdsUpdate.AllGdsUpdateOk -= AllGdsUpdateOk;
        }

        protected override IEnumerator ActualLoadingCoroutine()
        {
            var start = DateTime.Now;
            yield return null;
            while (!_assetBundleUpdateOk)
            {
                yield return null;
            }
            var span = DateTime.Now - start;
            EDebug.Log("AssetBundleUpdateLoadingItem > timer: " + span.TotalMilliseconds);
        }
    }
}
