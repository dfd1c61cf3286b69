/*
 * Loading item that picks a scene by whether the player has played before. Items flagged
 * IsFirstPlayLoading act only on a first play and load LoadPrePve. Unflagged items act only on
 * later plays and load LoadWorldMap. In both cases the SceneLoadManager singleton does the load,
 * and the coroutine polls LoadingSceneFinishDic[SceneName] each frame until the load callback sets
 * it true. OnEnable creates and resets that entry, so it must run before the coroutine reads it.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.View.Ui;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    public class LoadingSceneFirstPlayItem : LoadingSceneAsyncItem
    {
        private static string IsFirstPlayGameKey = "IsFirstPlayGame";
        [SerializeField]
        protected bool IsFirstPlayLoading;

        public static Dictionary<string, LoadingSceneFirstPlayItem>
            LoadingSceneFirstPlayItemDic = new Dictionary<string, LoadingSceneFirstPlayItem>();

        public static Dictionary<string, bool> LoadingSceneFinishDic = new Dictionary<string, bool>();

        public bool IsLoadFinish = false;

        public static bool IsFirstPlayGame()
        {
            // A missing key reads as 0, so a fresh install counts as a first play; only a stored 1
            // means the game has been played.
            return PlayerPrefs.GetInt(IsFirstPlayGameKey) != 1;
        }

        public static void SetFirstPlay(bool firstPlay)
        {
            // SetFirstPlay(false) stores 1, marking the game as played; SetFirstPlay(true) stores
            // 0.
            PlayerPrefs.SetInt(IsFirstPlayGameKey, firstPlay ? 0 : 1);
        }

        protected override IEnumerator ActualLoadingCoroutine()
        {
            yield return null;
            if (IsFirstPlayLoading)
            {
                if (IsFirstPlayGame())
                {
                    TrackController.TrackNewUser("02_Loading");
                    // The callback ignores its sceneName argument and flags this item's own
                    // SceneName entry.
                    Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.LoadPrePve, (sceneName) => { LoadingSceneFinishDic[SceneName] = true; }, string.Empty);

                    while (!LoadingSceneFinishDic[SceneName])
                    {
                        yield return null;
                    }
                }
            }
            else if(!IsFirstPlayGame())
            {
                // A flagged item on a returning player, or an unflagged one on a first play, skips
                // both branches and finishes after the initial frame.
                Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.LoadWorldMap, (sceneName) => { LoadingSceneFinishDic[SceneName] = true; }, string.Empty);
                while (!LoadingSceneFinishDic[SceneName])
                {
                    yield return null;
                }
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Both dictionaries are keyed by SceneName, so the latest enabled item sharing a SceneName
            // replaces the earlier entry, and re-enabling an item resets its entry.
            LoadingSceneFirstPlayItemDic[SceneName] = this;
            LoadingSceneFinishDic[SceneName] = false;
        }
    }
}
