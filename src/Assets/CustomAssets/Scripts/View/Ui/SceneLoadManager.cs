/*
 * Runs scene changes behind a loading mask. LoadScene looks up a state's leave and enter scenes.
 * ChangeSceneCoroutine then unloads the leave scene and either activates an enter scene that is
 * already loaded or loads it additively through LoadSceneCoroutine. LoadCompleteFun finishes with
 * the callbacks, the mask hide, background music and SceneLoadComplete. During PVP playback and
 * formation the world map stays loaded, with its root hidden rather than unloaded.
 */
namespace Assets.CustomAssets.Scripts.View.Ui
{
    using Foundation;
    using Foundation.Common;
    using Foundation.Sound;
    using Foundation.Utils;
    using View.World;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class SceneLoadManager : MonoBehaviour
    {

        /// <summary>
        /// Loading screen object toggled by SetMask and by the load coroutines; it must be
        /// assigned.
        /// </summary>
        [SerializeField]
        protected GameObject SceneLoad;

        public static SceneLoadManager Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Raised with the scene name after a load through LoadSceneCoroutine, once the mask is
        /// hidden and the music is set. It is not raised when ChangeSceneCoroutine only activates a
        /// scene that is already loaded.
        /// </summary>
        public static Action<string> SceneLoadComplete;

        /// <summary>
        /// Raised with the scene name once a LoadScene or ReLoadScene has finished.
        /// </summary>
        public static Action<string> LoadSceneCompleteAction;

        private const string WorldMapSceneName = "WorldMapScene";

        /// <summary>
        /// The scene each state leaves (null: none, "": the active one) and the scene it opens. PVP
        /// playback and formation open over the world map, which stays loaded with its root hidden.
        /// </summary>
        private static readonly Dictionary<SceneStateEnum, string[]> StateScenes = new Dictionary<SceneStateEnum, string[]>
        {
            { SceneStateEnum.LoadPrePve, new[] { null, "PVEScenes_art02" } },
            { SceneStateEnum.LoadWorldMap, new[] { null, WorldMapSceneName } },
            { SceneStateEnum.PrePveComplete, new[] { "", WorldMapSceneName } },
            { SceneStateEnum.PveEnter, new[] { WorldMapSceneName, "PVEScenes_art02" } },
            { SceneStateEnum.PveComplete, new[] { "", WorldMapSceneName } },
            { SceneStateEnum.PvpPlaybackEnter, new[] { null, "PVPScene" } },
            { SceneStateEnum.PvpPlaybackComplete, new[] { "PVPScene", WorldMapSceneName } },
            { SceneStateEnum.PvpFormationEnter, new[] { null, "FormationScene" } },
            { SceneStateEnum.PvpFormationComplete, new[] { "FormationScene", WorldMapSceneName } },
        };

        public void Awake()
        {
            // The last SceneLoadManager to run Awake becomes Instance.
            Instance = this;
        }

        /// <summary>
        /// 异步切换场景
        /// </summary>
        /// <param name="sceneName">名称</param>
        /// <param name="loadComplete">加载完成事件</param>
        public void LoadSceneAsync(string sceneName, Action<string> loadComplete = null, LoadSceneMode mode = LoadSceneMode.Single)
        {
            StartCoroutine(LoadSceneCoroutine(sceneName, mode, loadComplete));
        }

        /// <summary>
        /// 异步卸载场景
        /// </summary>
        public void UnLoadSceneAsync(string sceneName)
        {
            SceneManager.UnloadSceneAsync(sceneName);
        }

        /// <summary>
        /// Leaves and opens the scenes the state names; a non-empty sceneName replaces the scene it
        /// opens. Scenes load additively, so this manager's own scene stays.
        /// </summary>
        public void LoadScene(SceneStateEnum state, Action<string> loadComplete = null, string sceneName = null)
        {
            // Example: PveComplete while scene A is active leaves A and opens WorldMapScene, and
            // PveEnter with sceneName B leaves WorldMapScene and opens B. An unknown state only
            // logs; it shows no mask and calls no callback.
            string[] scenes;
            if (!StateScenes.TryGetValue(state, out scenes))
            {
                Debug.LogError("no scenes for state " + state);
                return;
            }
            var leave = scenes[0] == string.Empty ? SceneManager.GetActiveScene().name : scenes[0];
            var enter = string.IsNullOrEmpty(sceneName) ? scenes[1] : sceneName;
            StartCoroutine(ChangeSceneCoroutine(leave, enter, false, loadComplete));
        }

        /// <summary>
        /// Same as the other overload, with sceneName placed ahead of the callback.
        /// </summary>
        public void LoadScene(SceneStateEnum state, string sceneName, Action<string> loadComplete)
        {
            LoadScene(state, loadComplete, sceneName);
        }

        /// <summary>
        /// Unloads the scene if it is loaded and loads it again.
        /// </summary>
        public void ReLoadScene(string sceneName, Action<string> loadComplete = null)
        {
            // Because reload is true, the unload happens even though leave equals enter, so the
            // scene then loads fresh. A scene that is not loaded is simply loaded.
            StartCoroutine(ChangeSceneCoroutine(sceneName, sceneName, true, loadComplete));
        }

        /// <summary>
        /// Shows or hides the loading screen that covers a scene change.
        /// </summary>
        public void SetMask(bool active)
        {
            SceneLoad.SetActive(active);
        }

        private IEnumerator ChangeSceneCoroutine(string leave, string enter, bool reload, Action<string> loadComplete)
        {
            SetMask(true);
            // Unloads only a named scene that is loaded, and skips the scene being entered unless
            // reload is set. The loop waits for the unload to finish and tolerates a null
            // operation.
            if (!string.IsNullOrEmpty(leave) && (reload || leave != enter) && SceneManager.GetSceneByName(leave).isLoaded)
            {
                AsyncOperation unload = SceneManager.UnloadSceneAsync(leave);
                while (unload != null && !unload.isDone)
                {
                    yield return null;
                }
            }
            bool toWorldMap = enter == WorldMapSceneName;
            // Only states with no leave scene and a target other than the world map hide the world
            // map root: pre-PVE load, PVP playback and formation. The world map scene itself stays
            // loaded.
            if (leave == null && !toWorldMap)
            {
                SetWorldMapRootActive(false);
            }
            // Shared finish for both branches: it re-shows the world map root when the world map
            // is the target, then calls the caller's callback, then raises
            // LoadSceneCompleteAction.
            Action<string> complete = name =>
            {
                if (toWorldMap)
                {
                    SetWorldMapRootActive(true);
                }
                loadComplete.SafePostEvent(name);
                LoadSceneCompleteAction.SafePostEvent(name);
            };
            // This branch bypasses LoadCompleteFun, so there is no 0.1 s delay, no music change
            // and no SceneLoadComplete.
            if (SceneManager.GetSceneByName(enter).isLoaded)
            {
                // Already loaded (the world map under PVP playback or formation): only made active.
                SceneManager.SetActiveScene(SceneManager.GetSceneByName(enter));
                SetMask(false);
                complete(enter);
            }
            else
            {
                LoadSceneAsync(enter, complete, LoadSceneMode.Additive);
            }
        }

        private static void SetWorldMapRootActive(bool active)
        {
            // Does nothing when FindObjectOfType finds no WorldMapSceneRoot.
            if (FindObjectOfType<WorldMapSceneRoot>() != null)
            {
                SceneRoot<WorldMapSceneRoot>.SetRootActive(active);
            }
        }

        private IEnumerator LoadSceneCoroutine(string sceneName, LoadSceneMode mode, Action<string> loadComplete)
        {
            SceneLoad.SetActive(true);

            AsyncOperation result = SceneManager.LoadSceneAsync(sceneName, mode);

            while (!result.isDone)
            {
                yield return null;
            }
            // An additive load does not make the new scene active, so it is set active here by
            // name.
            if (mode == LoadSceneMode.Additive) {
                SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
            }
            StartCoroutine(LoadCompleteFun(sceneName, loadComplete));
        }

        private IEnumerator LoadCompleteFun(string sceneName, Action<string> loadComplete)
        {
            // The callback, mask hide, music and SceneLoadComplete run 0.1 s after loading, in
            // that order. Through ChangeSceneCoroutine the callback is its complete lambda, so
            // LoadSceneCompleteAction fires before the mask hides.
            yield return new WaitForSeconds(0.1f);
            if (loadComplete != null)
            {
                loadComplete.SafePostEvent(sceneName);
            }
            SceneLoad.SetActive(false);
            PlaySceneBgMusic(sceneName);
            SceneLoadComplete.SafePostEvent(sceneName);
        }

        private void PlaySceneBgMusic(string sceneName) {
            // Only these three scene names change the track, each at 0.5, while the SetBgmVolume
            // call with 1 and 0 runs for every scene.
            if (sceneName == "PVEScenes_art02") {
                SoundManager.PlayBgAudio("level_1bgm", 0.5f);
            }else if (sceneName == "WorldMapScene") {
                SoundManager.PlayBgAudio("world_BGM02", 0.5f);
            }else if (sceneName == "PVPScene") {
                SoundManager.PlayBgAudio("akt_bg", 0.5f);
            }
            SoundManager.SetBgmVolume(1f, 0f);
        }
    }
}
