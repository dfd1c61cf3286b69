/*
 * Keeps a debug list in step with the asset-bundle items whose download state equals the
 * serialized DownloadState. On enable, and on every progress event from DownLoadAssetBundle, it
 * filters LoadingAssetBundle's item dictionary into a fresh snapshot. It then reconciles the UI
 * rows against that snapshot: new keys get a row cloned under Content, existing keys are updated
 * in place, and rows whose key has left the snapshot are destroyed. Both dictionaries use the
 * bundle key, so that key is a row's identity.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using Assets.CustomAssets.Scripts.Foundation.Res;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
    public class DebugMenuAssetBundleDownLoadContent : MonoBehaviour
    {
        [SerializeField]
        protected GameObject Content;
        [SerializeField]
        protected DownloadState DownloadState;
        [SerializeField]
        protected DebugMenuAssetBundleDownLoadItem DebugMenuAssetBundleDownLoadItem;

        /// <summary>
        /// Latest filtered snapshot; it is replaced wholesale on each refresh and never edited in
        /// place.
        /// </summary>
        private Dictionary<string, LoadingAssetBundle.AssetBundleItem> _downLoadingAssetDic = new Dictionary<string, LoadingAssetBundle.AssetBundleItem>();
        /// <summary>
        /// Rows currently on screen, by bundle key; rows are created and destroyed only through
        /// this dictionary.
        /// </summary>
        private Dictionary<string, DebugMenuAssetBundleDownLoadItem> _downLoadItemDic = new Dictionary<string, DebugMenuAssetBundleDownLoadItem>();


        protected void OnEnable()
        {
            // Necessary and background progress both feed the same refresh, and the call right
            // after subscribing fills the list without waiting for the first event.
            DownLoadAssetBundle.OnNecessaryResUpdateProgress += OnDownLoadRefresh;
            DownLoadAssetBundle.OnBackgroundResUpdateProgress += OnDownLoadRefresh;
            RefreshDownloadingList();
        }

        protected void OnDisable()
        {
            // Unsubscribing here keeps a disabled panel from refreshing and prevents a second
            // handler from being added when the panel is enabled again.
            DownLoadAssetBundle.OnNecessaryResUpdateProgress -= OnDownLoadRefresh;
            DownLoadAssetBundle.OnBackgroundResUpdateProgress -= OnDownLoadRefresh;
        }

        /// <summary>
        /// The progress numbers are ignored; every event rebuilds the whole list from the shared
        /// item dictionary.
        /// </summary>
        private void OnDownLoadRefresh(long currentProgress, long totalProgress)
        {
            RefreshDownloadingList();
        }

        private void RefreshDownloadingList()
        {
            _downLoadingAssetDic = GetAssetListByDownloadState(DownloadState);

            foreach (var assetBundleItem in _downLoadingAssetDic)
            {
                if (_downLoadItemDic.ContainsKey(assetBundleItem.Key) == false)
                {
                    var item = Utility.AddChildAsLastSibling(DebugMenuAssetBundleDownLoadItem, Content.transform);
                    // Downloaded bytes are estimated as fraction times size and truncated, so a
                    // DownloadProcess of 0.25 with a FileSize of 4096 shows 1024.
                    item.SetData(assetBundleItem.Value.StaticPriority+"  "+assetBundleItem.Key, GetResourceUpdateType(assetBundleItem.Value.IsBackgroundAsset),
                        (long)(assetBundleItem.Value.DownloadProcess * assetBundleItem.Value.FileSize), assetBundleItem.Value.FileSize);
                    _downLoadItemDic.Add(assetBundleItem.Key, item);
                }
                else
                {
                    _downLoadItemDic[assetBundleItem.Key].SetData(assetBundleItem.Value.StaticPriority+"  "+assetBundleItem.Key, GetResourceUpdateType(assetBundleItem.Value.IsBackgroundAsset), 
                        (long)(assetBundleItem.Value.DownloadProcess * assetBundleItem.Value.FileSize), assetBundleItem.Value.FileSize);
                }
            }
            
               // Keys are copied into a new list first because Where is lazy and runs during the
               // loop below, and removing from _downLoadItemDic while enumerating its own Keys
               // would throw.
               var removeKeyList = new List<string>(_downLoadItemDic.Keys).Where(item =>
            {
                return _downLoadingAssetDic.ContainsKey(item) == false;
            });

            foreach (var item in removeKeyList)
            {
                if (_downLoadItemDic.ContainsKey(item))
                {
                    Destroy(_downLoadItemDic[item].gameObject);
                    _downLoadItemDic.Remove(item);
                }
            }
        }

        private string GetResourceUpdateType(bool isBackgroundAsset)
        {
            return isBackgroundAsset 
                ? ResourceUpdateType.BackgroundAssetbundles.ToString() 
                : ResourceUpdateType.NecessaryAssetbundles.ToString();
        }

        /// <summary>
        /// Builds a new dictionary of only those items whose DownloadState matches; the key check
        /// cannot hit, since the source keys are already unique.
        /// </summary>
        private Dictionary<string, LoadingAssetBundle.AssetBundleItem> GetAssetListByDownloadState(DownloadState downloadState)
        {
            var dic = new Dictionary<string, LoadingAssetBundle.AssetBundleItem>();

            foreach (var item in Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic)
            {
                if (item.Value.DownloadState == downloadState)
                {
                    if (dic.ContainsKey(item.Key))
                    {
                        dic[item.Key] = item.Value;
                    }
                    else
                    {
                        dic.Add(item.Key, item.Value);
                    }
                }
            }

            return dic;
        }
    }
}
