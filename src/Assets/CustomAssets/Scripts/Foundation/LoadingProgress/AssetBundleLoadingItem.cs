/*
 * Shows the required asset bundle download on a slider and text, and keeps this loading step open
 * until the download reports completion. OnEnable and OnDisable attach the handlers to the static
 * DownLoadAssetBundle events. The loading coroutine asks the platform once for the resource list,
 * then polls a flag that the completion handler sets. The progress handler maps real bytes onto
 * the first 90% of the slider; once all bytes are in, it starts a coroutine that moves the slider
 * the rest of the way to full.
 */
using System.Collections;

using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Account;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    /// <summary>
    /// 加载AssetBundle项
    /// </summary>
    public class AssetBundleLoadingItem : LoadingItemBase
    {
        // Editor赋值

        [SerializeField]
        protected Slider NecessaryDownLoadSlider;          // 必须下载进度条

        [SerializeField]
        protected Text NecessaryProgressText;              // 必须下载进度文字

        [SerializeField]
        protected string Url;                              // 必须下载资源网址

        [SerializeField]
        protected string Md5;                              // 必须下载资源Md5码

        /// <summary>
        /// 必须下载的资源是否更新完成
        /// </summary>
        private bool _necessaryResUpdateOk;

        /// <summary>
        /// 返回CDN链接
        /// </summary>
        private bool _cdnCallBackReturn;

        /// <summary>
        /// 记录时间
        /// </summary>
        private float _lastTime;

        /// <summary>
        /// 网速
        /// </summary>
        private long _networkSpeed;
        /// <summary>
        /// Speed is recomputed only when more than this many seconds have passed since the last
        /// recompute.
        /// </summary>
        private readonly float _refreshTime = 2f;
        private float _tempTime;

        /// <summary>
        /// 资源被模拟假加载
        /// </summary>
        private bool _isPretend;

        protected override void OnEnable()
        {
            base.OnEnable();

            DownLoadAssetBundle.AllNecessaryResUpdateOk += OnAllNecessaryResUpdateOk;
            DownLoadAssetBundle.OnNecessaryResUpdateProgress += OnNecessaryResUpdateProgress;
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            DownLoadAssetBundle.AllNecessaryResUpdateOk -= OnAllNecessaryResUpdateOk;
            DownLoadAssetBundle.OnNecessaryResUpdateProgress -= OnNecessaryResUpdateProgress;
        }

        protected override IEnumerator ActualLoadingCoroutine()
        {
            // Ends once OnAllNecessaryResUpdateOk sets the flag; a null or empty Md5 ends the step
            // at once without sending any request.
            while (!_necessaryResUpdateOk)
            {
                if (string.IsNullOrEmpty(Md5))
                {
                    break;
                }

                // Called every frame, but _cdnCallBackReturn lets it send the request only the
                // first time.
                CdnCallback(Md5, Url);

                yield return null;
            }
        }

        private void CdnCallback(string md5, string url)
        {
            if (!_cdnCallBackReturn)
            {
                NoObjSingleton<GmPlatform>.Instance.RequestResourceListUrlAndMd5();
                _cdnCallBackReturn = true;
            }
        }

        private void OnAllNecessaryResUpdateOk()
        {
            NecessaryDownLoadSlider.gameObject.SetActive(false);
            NecessaryProgressText.gameObject.SetActive(false);

            _necessaryResUpdateOk = true;
        }

        /// <summary>
        /// 资源更新进度
        /// </summary>
        private void OnNecessaryResUpdateProgress(long currentProgress, long totalProgress)
        {
            // Real download fills only 0 to 0.9 of the slider; for example, 5 of 10 MB gives 0.45,
            // and PretendProgress supplies the last tenth.
            NecessaryDownLoadSlider.value = (currentProgress / (float)totalProgress) * 0.9f;

            if (Time.time - _lastTime > _refreshTime)
            {
                _tempTime += _refreshTime;
                // _tempTime grows by 2 per recompute instead of by measured time, so after two
                // recomputes with 8 MB received, the speed reads 8 MB / 4 s = 2 MB/s.
                _networkSpeed = (long)(currentProgress / _tempTime);
                _lastTime = Time.time;
            }

            NecessaryProgressText.text = currentProgress / 1024 + "KB / " + totalProgress / 1024 + "KB   " + _networkSpeed.GetReadableFilesize() + "/s";

            // Later callbacks can reach this again; _isPretend keeps a second creep from starting
            // once the first has begun.
            if (currentProgress >= totalProgress)
            {
                StartPretendProgress();
            }
        }

        private void StartPretendProgress()
        {
            if (!_isPretend)
            {
                Utility.UtilityStartCoroutine(PretendProgress());
            }
        }

        /// <summary>
        /// 进度条假象
        /// </summary>
        private IEnumerator PretendProgress()
        {
            _isPretend = true;
            int count = Singleton<DownLoadAssetBundle>.Instance.WaitForDecompressNecessaryAssetCount;
            float number = 0.002f;

            // Adds 0.002 every 0.05 s, about 0.04 per second, so going from 0.9 to 1 takes roughly
            // 2.5 seconds.
            while (NecessaryDownLoadSlider.value < 1)
            {
                NecessaryDownLoadSlider.value += number;
                yield return new WaitForSeconds(0.05f);
            }
        }
    }
}
