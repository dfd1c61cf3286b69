/*
 * Loading item that only waits PretendTimer seconds of real time, checked once per frame.
 */
using System.Collections;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    public class LoadingWaitTimeItem : LoadingItemBase
    {
        protected override IEnumerator ActualLoadingCoroutine()
        {
            // realtimeSinceStartup ignores Time.timeScale, so a paused game still counts down; a
            // PretendTimer of 0 or less ends on the first check.
            float startTime = Time.realtimeSinceStartup;
            while (true)
            {
                if (Time.realtimeSinceStartup - startTime >= PretendTimer)
                {
                    break;
                }
                yield return null;
            }
        }
    }
}
