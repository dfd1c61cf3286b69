/*
 * Drives additive scene switching from an Animator state. On entry it picks the configured rule
 * whose target matches the static LoadSceneName and whose source is the active scene, and makes
 * sure DefaultLoadScene is loaded additively. It can show the SceneLoadManager mask before running
 * a coroutine chain. The chain waits for the default scene and prunes the old scene's roots,
 * unloading it only if none were kept. It then loads the target if needed, toggles its roots,
 * makes it active, raises LoadSceneCompleteEvent and clears the mask. Entry does nothing until
 * some state's exit has set LastAnimatorState.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using static Assets.CustomAssets.Scripts.Foundation.Res.LoadingAssetBundle;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.View.Ui;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    /// <summary>
    /// 用于控制场景的显示和隐藏
    /// </summary>
    public class SceneStateChangeAction : StateMachineBehaviour
    {
        #region Nested type: LoadSceneItem

        /// <summary>
        /// One rule: leave UnLoadSceneName for LoadSceneName. The lists name root GameObjects to
        /// show or hide in the new scene, and to keep shown or hidden in the old one.
        /// </summary>
        [Serializable]
        protected class LoadSceneItem
        {
            public string UnLoadSceneName;
            public string LoadSceneName;
            public bool CanMask = false;
            public List<string> ActiveGameObjectList;
            public List<string> DeactiveGameObjectList;
            public List<string> UnloadActiveGameObjectList;
            public List<string> UnloadDeactiveGameObjectList;
        }

        #endregion

        #region Nested type: LoadStateItem

        /// <summary>
        /// Groups the rules that lead to the same target SceneName.
        /// </summary>
        [Serializable]
        protected class LoadStateItem
        {
            public string SceneName;
            [SerializeField]
            public List<LoadSceneItem> LoadSceneItemList;
        }

        #endregion

        /// <summary>
        /// Raised with the loaded scene's name once a switch completes.
        /// </summary>
        public static Action<string> LoadSceneCompleteEvent;
        public static string DefaultSceneName = "DefaultLoadScene";
        /// <summary>
        /// Set by every instance on state exit and shared by all of them.
        /// </summary>
        public static string LastAnimatorState;

        /// <summary>
        /// Never reset here, so this class loads the default scene at most once per run.
        /// </summary>
        public static bool IsDefaultSceneLoaded = false;

        [SerializeField]
        protected string StateName;

        [SerializeField]
        protected List<LoadStateItem> LoadStateItemList;

        /// <summary>
        /// Target scene, set by other code. When it is empty, entry fills it with the first group's
        /// SceneName, and that value stays.
        /// </summary>
        public static string LoadSceneName;

        /// <summary>
        /// Not reset on entry, so when no rule matches, the rule matched on an earlier entry stays
        /// in effect. A fresh instance has empty names, so its entry does nothing until a rule
        /// matches.
        /// </summary>
        private LoadSceneItem _sceneItem = new LoadSceneItem();

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            if (string.IsNullOrEmpty(LastAnimatorState))
            {
                return;
            }
            if (String.IsNullOrEmpty(LoadSceneName))
            {
                // Throws if LoadStateItemList is empty.
                LoadSceneName = LoadStateItemList[0].SceneName;
            }
            // Every group with a matching target is scanned, so a later group's match replaces an
            // earlier one. Within a group, the first rule for the active scene wins.
            foreach (var loadStateItem in LoadStateItemList)
            {
                if (LoadSceneName == loadStateItem.SceneName)
                {
                    foreach (var loadSceneItem in loadStateItem.LoadSceneItemList)
                    {
                        var unLoadSceneName = SceneManager.GetActiveScene().name;
                        if (unLoadSceneName == loadSceneItem.UnLoadSceneName)
                        {
                            _sceneItem = loadSceneItem;
                            break;
                        }
                    }
                }
            }

            // A rule needs both scene names; otherwise entry stops here.
            if (!string.IsNullOrEmpty(_sceneItem.LoadSceneName)
                && !string.IsNullOrEmpty(_sceneItem.UnLoadSceneName))
            {
                if (!IsDefaultSceneLoaded)
                {
                    // A synchronous LoadScene finishes only on a later frame, which is why
                    // WaitforUnLoad polls isLoaded.
                    SceneManager.LoadScene(DefaultSceneName,LoadSceneMode.Additive);
                    IsDefaultSceneLoaded = true;
                }              
                if (_sceneItem.CanMask)
                {
                    Singleton<SceneLoadManager>.Instance.SetMask(true);
                }
                Utility.UtilityStartCoroutine(WaitforUnLoad(_sceneItem.LoadSceneName,
                                              SceneManager.GetSceneByName(DefaultSceneName), LoadSceneCompleteEvent));
            }
        }


        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);
            LastAnimatorState = StateName;
        }


        /// <summary>
        /// Waits for the default scene so that something stays loaded while the old scene is pruned
        /// or unloaded.
        /// </summary>
        private IEnumerator WaitforUnLoad(string sceneName, Scene defaultScene, Action<string> onLoadComplete = null)
        {
            while (!defaultScene.isLoaded)
            {
                yield return null;
            }
            // True only when the old scene kept none of its roots.
            bool canUnload = SetUnloadActiveAndDeactiveObj(_sceneItem.UnLoadSceneName);
            if (canUnload)
            {
                AsyncOperation async = SceneManager.UnloadSceneAsync(_sceneItem.UnLoadSceneName);
                Utility.UtilityStartCoroutine(UnloadSceneOperation(async, sceneName, defaultScene, onLoadComplete));
            }
            else
            {
                LoadScene(sceneName, defaultScene, onLoadComplete);
            }
        }

        /// <summary>
        /// Activates or deactivates the listed roots and destroys every other root. Example: roots
        /// UI, World and Cam with UnloadActiveGameObjectList [UI] leave only UI and return false,
        /// so the old scene stays loaded.
        /// </summary>
        private bool SetUnloadActiveAndDeactiveObj(string scene)
        {
            Scene sceneByName = SceneManager.GetSceneByName(scene);
            bool encadle = true;
            foreach (var rootGameObject in sceneByName.GetRootGameObjects())
            {
                if (_sceneItem.UnloadActiveGameObjectList.Contains(rootGameObject.name))
                {
                    rootGameObject.SetActive(true);
                    encadle = false;
                }
                else if (_sceneItem.UnloadDeactiveGameObjectList.Contains(rootGameObject.name))
                {
                    rootGameObject.SetActive(false);
                    encadle = false;
                }
                else
                {
                    // Destroy takes effect at the end of the frame.
                    Destroy(rootGameObject);
                }
            }
            return encadle;
        }

        private IEnumerator UnloadSceneOperation(AsyncOperation asyncOperation, string sceneName, Scene defaultScene, Action<string> onLoadComplete = null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }

            LoadScene(sceneName, defaultScene, onLoadComplete);
        }

        /// <summary>
        /// If the target is already loaded, it is set up directly; otherwise it is loaded
        /// additively and finished in LoadSceneOperation.
        /// </summary>
        private void LoadScene(string sceneName, Scene defaultScene, Action<string> onLoadComplete = null)
        {
            if (!SceneManager.GetSceneByName(sceneName).isLoaded)
            {
                AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
                Utility.UtilityStartCoroutine(LoadSceneOperation(asyncOperation, sceneName, defaultScene, onLoadComplete));
            }
            else
            {
                SetLoadSceneActiveAndDeactiveObj(sceneName);
                // Here listeners run before the target becomes the active scene, the reverse of
                // the order in LoadSceneOperation.
                Utility.SafePostEvent(onLoadComplete, sceneName);
                SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
                // Clears the mask whether or not this rule raised it.
                Singleton<SceneLoadManager>.Instance.SetMask(false);
            }
        }

        /// <summary>
        /// Touches only listed roots; a name in both lists ends up active, because the active list
        /// is checked first.
        /// </summary>
        private void SetLoadSceneActiveAndDeactiveObj(string scene)
        {
            Scene sceneByName = SceneManager.GetSceneByName(scene);
            foreach (var rootGameObject in sceneByName.GetRootGameObjects())
            {
                if (_sceneItem.ActiveGameObjectList.Contains(rootGameObject.name))
                {
                    rootGameObject.SetActive(true);
                }
                else if (_sceneItem.DeactiveGameObjectList.Contains(rootGameObject.name))
                {
                    rootGameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Waits for the bundle item to report loaded, then loads the scene additively and finishes
        /// it through LoadSceneOperation.
        /// </summary>
        private IEnumerator LoadSceneFromAssetBundle(AssetBundleItem assetBundleItem, string sceneName, Scene defaultScene, Action<string> onLoadComplete = null)
        {
            while (!assetBundleItem.IsLoaded)
            {
                yield return null;
            }
            AsyncOperation loadAsync = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            Utility.UtilityStartCoroutine(LoadSceneOperation(loadAsync, sceneName, defaultScene, onLoadComplete));
        }

        /// <summary>
        /// Same as the other overload, but waits on an AssetBundleCreateRequest instead.
        /// </summary>
        private IEnumerator LoadSceneFromAssetBundle(AssetBundleCreateRequest assetBundleCreateRequest, string sceneName, Scene defaultScene, Action<string> onLoadComplete = null)
        {
            while (!assetBundleCreateRequest.isDone)
            {
                yield return null;
            }
            AsyncOperation loadAsync = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            Utility.UtilityStartCoroutine(LoadSceneOperation(loadAsync, sceneName, defaultScene, onLoadComplete));
        }

        private IEnumerator LoadSceneOperation(AsyncOperation asyncOperation, string sceneName, Scene defaultScene, Action<string> onLoadComplete = null)
        {
            while (!asyncOperation.isDone)
            {
                yield return null;
            }
            SetLoadSceneActiveAndDeactiveObj(sceneName);
            // SetActiveScene needs a loaded scene, so it runs only after the load operation is
            // done.
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
            Utility.SafePostEvent(onLoadComplete, sceneName);
            if (_sceneItem.CanMask)
            {
                Singleton<SceneLoadManager>.Instance.SetMask(false);
            }
        }

        /// <summary>
        /// Safe with null or empty lists. A name in both lists ends up inactive, because
        /// deactivation runs second.
        /// </summary>
        private void SetActiveAndDeactiveObj(string sceneName)
        {
            if (_sceneItem.ActiveGameObjectList != null
                && _sceneItem.ActiveGameObjectList.Count > 0)
            {
                foreach (var rootGameObject in SceneManager.GetSceneByName(sceneName).GetRootGameObjects())
                {
                    if (_sceneItem.ActiveGameObjectList.Contains(rootGameObject.name))
                    {
                        rootGameObject.SetActive(true);
                    }
                }
            }
            if (_sceneItem.DeactiveGameObjectList != null
                && _sceneItem.DeactiveGameObjectList.Count > 0)
            {
                foreach (var rootGameObject in SceneManager.GetSceneByName(sceneName).GetRootGameObjects())
                {
                    if (_sceneItem.DeactiveGameObjectList.Contains(rootGameObject.name))
                    {
                        rootGameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
