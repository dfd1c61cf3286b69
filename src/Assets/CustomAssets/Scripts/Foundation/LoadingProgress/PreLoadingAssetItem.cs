/*
 * Loading item that stays pending until other code sets PreLoadingFinish, then waits one more
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    public class PreLoadingAssetItem : LoadingItemBase
    {
        /// <summary>
        /// Static and not reset here, so once it is true every later run finishes after one frame.
        /// </summary>
        public static bool PreLoadingFinish = false;

        protected override IEnumerator ActualLoadingCoroutine()
        {
            while (!PreLoadingFinish)
            {
                yield return null;
            }
            yield return null;
        }
    }
}
