/*
 * Drives the loading screen: when enabled it shows the loading root and starts the loading items.
 * Progress events push LoadingItemBase.PretendLoadingRate into LoadingView. When every item
 * reports completion, it waits DelayGotoNextStateTime seconds, hides its own GameObject and loads
 * local mails.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Model.Mail;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using System.Collections;

namespace Assets.CustomAssets.Scripts.View.Loading
{
    public class Loading : MonoBehaviour
    {
        [SerializeField] protected LoadingItemsManagerBase LoadingItemManager;
        [SerializeField] protected float DelayGotoNextStateTime = 1;
        [SerializeField] protected GameObject LoadingRoot;

        protected void OnEnable()
        {
            // Handlers are added before StartProgress, so events raised while progress starts
            // still reach this object.
            OnEnableEvents();
            LoadingRoot.SetActive(true);
            LoadingItemManager.StartProgress();
            StartCoroutine(LazyDestroySplash());
        }

        protected void OnDisable()
        {
            OnDisableEvents();
        }

        protected void OnEnableEvents()
        {
            LoadingItemBase.AllItemsLoadingCompleteEvent += OnAllItemsLoadingCompleteEvent;
            LoadingItemBase.LoadingProgressChangeEvent += OnLoadingProgressChangeEvent;
            ResourceUpdate.OnResUpdateProgress += OnDownLoadValueChangedEvent;
        }

        protected void OnDisableEvents()
        {
            LoadingItemBase.AllItemsLoadingCompleteEvent -= OnAllItemsLoadingCompleteEvent;
            LoadingItemBase.LoadingProgressChangeEvent -= OnLoadingProgressChangeEvent;
            ResourceUpdate.OnResUpdateProgress -= OnDownLoadValueChangedEvent;
        }

        #region Loading

        private void OnAllItemsLoadingCompleteEvent()
        {
            StartCoroutine(DelayGoToNextStateCoroutine());
        }

        private IEnumerator DelayGoToNextStateCoroutine()
        {
            // WaitForSeconds uses scaled time, so a timeScale of 0 would hold the screen here.
            yield return new WaitForSeconds(DelayGotoNextStateTime);

            // Deactivating the object runs OnDisable, which removes the handlers. The mail load
            // below still runs, because no yield follows it.
            gameObject.SetActive(false);


            NoObjSingleton<MailManager>.Instance.LoadLocalMails();
        }

        private IEnumerator LazyDestroySplash()
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }

        #endregion

        static void OnLoadingProgressChangeEvent(LoadingItemBase loadingItemBase)
        {
            // The item passed in is not used. The slider always shows the shared pretend rate.
            LoadingView.SetValue(LoadingItemBase.PretendLoadingRate);
        }

        static void OnDownLoadValueChangedEvent(long currentValue, long allValue)
        {
        }
    }
}
