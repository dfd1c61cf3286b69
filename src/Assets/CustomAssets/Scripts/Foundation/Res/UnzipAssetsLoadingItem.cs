/*
 * Runs the asset-bundle unzip step of a loading sequence. The coroutine asks the AssetUnZip
 * singleton to unzip all bundles, then yields once per frame until the static completion event,
 * subscribed only while the component is enabled, sets the flag.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public class UnzipAssetsLoadingItem : LoadingItemBase
    {
        private bool _allUnZipOk;


            protected override void OnEnable()
        {
            base.OnEnable();
            AssetUnZip.AllAssetsBundleUnZipOk += OnAllAssetBundlesUnZipOk;
        }


        protected override void OnDisable()
        {
            base.OnDisable();
            AssetUnZip.AllAssetsBundleUnZipOk -= OnAllAssetBundlesUnZipOk;
        }


        private void OnAllAssetBundlesUnZipOk()
        {
            _allUnZipOk = true;
        }


        protected override IEnumerator ActualLoadingCoroutine()
        {
            EDebug.Log("UnzipAssetsLoadingItem ActualLoadingCoroutine");
            Singleton<AssetUnZip>.Instance.UnZipAllBundles();

            // The flag is never reset, so a later run of this coroutine ends at once.
            while (!_allUnZipOk)
            {
                yield return null;
            }
        }
    }
}
