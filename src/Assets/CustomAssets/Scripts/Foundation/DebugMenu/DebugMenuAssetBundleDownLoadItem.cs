/*
 * Displays one bundle's name, update type and download progress in a debug row. It also shows a
 * rough speed estimate that is recalculated at most once per _refreshTime interval.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
    public class DebugMenuAssetBundleDownLoadItem : MonoBehaviour
    {
        [SerializeField]
        protected Text AssetNameText;
        [SerializeField]
        protected Text AssetTypeText;
        [SerializeField]
        protected Text AssetDownLoadProgressText;
        [SerializeField]
        protected Slider AssetDownLoadProgresSlider;
         private float _lastTime = 0f;
        private float _refreshTime = 2f;
        private long _networkSpeed = 0;
        private float _tempTime = 0f;
        public void SetData(string assetName,string assetType,long currentProgress,long totalProgress)
        {
            RefreshAssetInfo(assetName,assetType);
            RefreshProgress(currentProgress,totalProgress);
        }

        private void RefreshAssetInfo(string assetName,string assetType)
        {
            AssetNameText.text = assetName;
            AssetTypeText.text = assetType;
        }

        private void RefreshProgress(long currentProgress,long totalProgress)
        {
            // The slider value is the fraction downloaded; the cast to float avoids integer
            // division truncating to zero.
            AssetDownLoadProgresSlider.value = (float) currentProgress/totalProgress;
            if(UnityEngine.Time.time - _lastTime > _refreshTime)
            {
                // The speed divisor grows by a fixed 2 seconds per update, not by real elapsed
                // time. For example, after two updates at 1,048,576 bytes, the estimate is
                // 1,048,576 / 4 = 262,144 bytes per second.
                _tempTime+=_refreshTime;
                _networkSpeed =  (long)((currentProgress)/(_tempTime));
                _lastTime = Time.time;
            }
            // Integer division truncates the KB figures, so 1500 bytes shows as 1Kb.
            AssetDownLoadProgressText.text = (currentProgress/1024) + "Kb / " + (totalProgress/1024) +"Kb   "+ Utility.GetReadableFilesize(_networkSpeed)+"/s";
        }
    }
}
