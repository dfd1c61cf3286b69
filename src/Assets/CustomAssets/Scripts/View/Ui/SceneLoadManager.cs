namespace Assets.CustomAssets.Scripts.View.Ui
{
    using Foundation;
    using Foundation.Common;
    using Foundation.Sound;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    /// <summary>
    /// Loads scenes behind the SceneLoad screen, then plays the scene's background music and raises
    /// SceneLoadComplete.
    /// </summary>
    public class SceneLoadManager : MonoBehaviour
    {

        [SerializeField]
        protected GameObject SceneLoad;

        public static SceneLoadManager Instance
        {
            get;
            private set;
        }

        public static Action<string> SceneLoadComplete;

        public void Awake()
        {
            // The latest instance to wake replaces any earlier one as Instance.
            Instance = this;
        }

        /// <summary>
        /// 异步切换场景
        /// </summary>
        /// <param name="sceneName">名称</param>
        /// <param name="loadComplete">加载完成事件</param>
        public void LoadSceneAsync(string sceneName, Action<string> loadComplete = null, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // Runs on this component, so disabling or destroying it mid-load stops the sequence
            // with the loading screen still shown.
            StartCoroutine(LoadSceneCoroutine(sceneName, mode, loadComplete));
        }

        /// <summary>
        /// 异步卸载场景
        /// </summary>
        public void UnLoadSceneAsync(string sceneName)
        {
            SceneManager.UnloadSceneAsync(sceneName);
        }

        private IEnumerator LoadSceneCoroutine(string sceneName, LoadSceneMode mode, Action<string> loadComplete)
        {
            SceneLoad.SetActive(true);

            AsyncOperation result = SceneManager.LoadSceneAsync(sceneName, mode);

            while (!result.isDone)
            {
                yield return null;
            }
            // An additive load does not make the new scene active; this makes objects created
            // afterwards go into it.
            if (mode == LoadSceneMode.Additive) {
                SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
            }
            StartCoroutine(LoadCompleteFun(sceneName, loadComplete));
        }

        private IEnumerator LoadCompleteFun(string sceneName, Action<string> loadComplete)
        {
            // The short wait lets the new scene run a frame before callbacks fire and the loading
            // screen hides.
            yield return new WaitForSeconds(0.1f);
            if (loadComplete != null)
            {
                // The caller's callback runs before the global SceneLoadComplete, and before the
                // loading screen is hidden.
                loadComplete.SafePostEvent(sceneName);
            }
            SceneLoad.SetActive(false);
            PlaySceneBgMusic(sceneName);
            SceneLoadComplete.SafePostEvent(sceneName);
        }

        private void PlaySceneBgMusic(string sceneName) {
            if (sceneName == "PVEScenes_art02") {
                SoundManager.PlayBgAudio("level_1bgm", 0.5f);
            }else if (sceneName == "WorldMapScene") {
                SoundManager.PlayBgAudio("world_BGM02", 0.5f);
            }else if (sceneName == "PVPScene") {
                SoundManager.PlayBgAudio("akt_bg", 0.5f);
            }
            // Volume is reset to full even for scenes with no track listed above, where the
            // current music keeps playing.
            SoundManager.SetBgmVolume(1f);
        }
    }
}
