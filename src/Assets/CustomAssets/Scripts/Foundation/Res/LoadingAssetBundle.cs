/*
 * Tracks asset bundles by name in AssetBundleItemDic and loads each one from the resource folder
 * once its download state is SuccessDownload. LoadSceneAsync picks an action from the item's
 * state: start the async load, raise the item in DownLoadAssetBundle's background queue and wait,
 * or only wait. Waiting is a coroutine that polls every frame and then calls LoadFromFileAsync,
 * whose guards start at most one load per item. Callers poll the returned item's IsLoaded and
 * AssetBundle.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets.CustomAssets.Scripts.Foundation.Common;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public class LoadingAssetBundle : Singleton<LoadingAssetBundle>
    {
        public class AssetBundleItem
        {
            public string AssetName;
            public DownloadState DownloadState;
            public long FileSize;
            /// <summary>
            /// 是否是热更资源
            /// </summary>
            public bool IsBackgroundAsset;
            public string LocalFilePath;
            public float DownloadProcess;
            public AssetBundle AssetBundle;
            public int StaticPriority;
            public bool IsLoaded;
            /// <summary>
            /// Set when a load starts and never cleared; together with IsLoaded it turns repeat
            /// calls into no-ops.
            /// </summary>
            private bool _isLoading;
            public AssetBundleItem(string assetName, DownloadState downloadState, string localFilePath, float downloadProcess, bool isBackgroundAsset, long size, int staticPriority)
            {
                AssetName = assetName;
                DownloadState = downloadState;
                LocalFilePath = localFilePath;
                DownloadProcess = downloadProcess;
                IsBackgroundAsset = isBackgroundAsset;
                FileSize = size;
                StaticPriority = staticPriority;
            }

            public bool IsDownload
            {
                get
                {
                    return DownloadState == DownloadState.SuccessDownload;
                }
            }

            /// <summary>
            /// Does nothing unless the background list holds an entry whose LocalFileName equals
            /// AssetName.
            /// </summary>
            public void SetFristPriority()
            {
                if (Singleton<DownLoadAssetBundle>.Instance.BackgroundDownloadList.Contains(AssetName))
                {
                    Singleton<DownLoadAssetBundle>.Instance.BackgroundDownloadList.SetItemToFirstPriority(AssetName);
                }
            }

            public void LoadFromFileAsync()
            {
                if (_isLoading || IsLoaded)
                {
                    return;
                }
                _isLoading = true;
                // The bundle file name is the lower-cased AssetName, so UI/Main is read from
                // ui/main under ResourceListPath.
                var abRequest = AssetBundle.LoadFromFileAsync(Path.Combine(ResourceUpdateConsts.ResourceListPath, this.AssetName.ToLower()));
                Utility.UtilityStartCoroutine(WaitForAssetbundleFinish(abRequest));
            }

            IEnumerator WaitForAssetbundleFinish(AssetBundleCreateRequest assetBundleCreateRequest)
            {
                while (!assetBundleCreateRequest.isDone)
                {
                    yield return null;
                }

                // IsLoaded marks the request as finished, not as succeeded; Unity leaves
                // assetBundle null when the file cannot be loaded.
                AssetBundle = assetBundleCreateRequest.assetBundle;
                IsLoaded = true;
            }
        }

        public void InitNecessaryAssetBundle(System.Action completeCallBack = null)
        {
            var serverBundleListPath = Path.Combine(ResourceUpdateConsts.ResourceListPath, "LocalResourceList.txt");
            if (!File.Exists(serverBundleListPath))
            {
                return;
            }
        }

        public AssetBundleItem LoadSceneAsync(string sceneName)
        {
            // Unknown names return null. FailureDownload and InLocal return the item with nothing
            // started.
            if (AssetBundleItemDic.ContainsKey(sceneName))
            {
                if (AssetBundleItemDic[sceneName].DownloadState == DownloadState.SuccessDownload)
                {
                    if (!AssetBundleItemDic[sceneName].IsLoaded)
                        AssetBundleItemDic[sceneName].LoadFromFileAsync();
                }
                else if (AssetBundleItemDic[sceneName].DownloadState == DownloadState.WaitForDownload)
                {
                    AssetBundleItemDic[sceneName].SetFristPriority();
                    // WaitForDownload equals WaitToDownload (0). Several calls in a waiting state
                    // each start a coroutine, but only the first LoadFromFileAsync does any work.
                    Utility.UtilityStartCoroutine(WaitForDownLoad(AssetBundleItemDic[sceneName]));
                    
                }
                else if (AssetBundleItemDic[sceneName].DownloadState == DownloadState.Downloading)
                {
                    Utility.UtilityStartCoroutine(WaitForDownLoad(AssetBundleItemDic[sceneName]));
                }

                return AssetBundleItemDic[sceneName];
            }
            return null;
        }

       

        /// <summary>
        /// Polls once per frame until the state is SuccessDownload; nothing in this class changes
        /// that state.
        /// </summary>
        IEnumerator WaitForDownLoad(AssetBundleItem assetBundleItem)
        {
            while (!assetBundleItem.IsDownload)
            {
                yield return null;
            }

            assetBundleItem.LoadFromFileAsync();
        }

        /// <summary>
        /// 存储AssetBundle文件信息
        /// </summary>
        public Dictionary<string,AssetBundleItem> AssetBundleItemDic = new Dictionary<string, AssetBundleItem>();
    }

}
