/*
 * A loading step that loads every GDS table in one synchronous call and then raises
 * GdsLoadingFinished; ConditionManager listens to that event to build its condition map.
 */
using System;
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using Assets.CustomAssets.Scripts.Model.Gds;

namespace Assets.CustomAssets.Scripts.ModelView.LoadingItems
{
    /// <summary>
    /// Gds表加载加载项
    /// </summary>
    public class LoadingGdsLoadingItem : LoadingItemBase
    {
        public static Action GdsLoadingFinished;

        protected override IEnumerator ActualLoadingCoroutine()
        {

            Singleton<GdsManager>.Instance.LoadAllGds();
            // Raised before the first yield, so subscribers must already be enabled when this
            // coroutine starts.
            Utility.SafePostEvent(GdsLoadingFinished);
            yield return null;
        }
    }
}
