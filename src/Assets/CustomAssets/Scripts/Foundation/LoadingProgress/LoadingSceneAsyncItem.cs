/*
 * Loading item that waits one frame, loads the serialized scene in the chosen mode and then starts
 * the "begin_1" background track at 0.5.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    public class LoadingSceneAsyncItem : LoadingItemBase
    {
        [SerializeField]
        protected string SceneName;
        [SerializeField]
        protected LoadSceneMode LoadSceneMode;

        protected override IEnumerator ActualLoadingCoroutine()
        {
            yield return null;

            // SceneName must name a scene included in the build, or Unity cannot load it.
            SceneManager.LoadScene(SceneName, LoadSceneMode);
            SoundManager.PlayBgAudio("begin_1", 0.5f);
        }
    }
}
