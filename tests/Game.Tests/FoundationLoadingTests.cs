/*
 * Runs loading items through the engine loop to check three things: items start only after their
 * dependencies, the shared rate climbs by each item's weight until it reaches one, and switching
 * off a finished item does not block the others. The items are wait-time items whose inspector
 * fields are set from code. Progress is reported through static events and static rates on
 * LoadingItemBase and LoadingItemsManagerBase. For that reason each test unsubscribes in finally,
 * and the second test uses weight 0 so those totals stay untouched.
 */
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using UnityEngine;
using Xunit;

namespace Game.Tests;

[Collection("Foundation")]
public class FoundationLoadingTests
{
    // The game's wait item with its inspector fields set from code.
    class WaitItem : LoadingWaitTimeItem
    {
        /// <summary>
        /// Sets the item's wait in seconds, its weight in the total rate, and the items it must
        /// wait for.
        /// </summary>
        public void Set(float seconds, int rate, params LoadingItemBase[] dependencies)
        {
            PretendTimer = seconds;
            LoadingIntervalRelativeRate = rate;
            DependLoadingItemList = dependencies.ToList();
        }
    }

    class Manager : LoadingItemsManagerBase
    {
        public void Set(LoadingItemBase[] items) => LoadingItems = items;
    }

    [Fact]
    public void ItemsRunAfterTheirDependenciesAndTheRateReachesOne()
    {
        var root = new GameObject("loading");
        // The holder stays inactive while the items are built, so no item wakes before its fields
        // are set.
        root.SetActive(false);
        WaitItem Add(string name, float seconds, int rate, params LoadingItemBase[] deps)
        {
            var go = new GameObject(name);
            go.transform.SetParent(root.transform);
            var item = go.AddComponent<WaitItem>();
            item.Set(seconds, rate, deps);
            return item;
        }
        var gds = Add("gds", 0.3f, 3);
        var bundles = Add("bundles", 0.1f, 1, gds);
        var scene = Add("scene", 0.2f, 2, bundles);
        var manager = root.AddComponent<Manager>();
        // The array lists scene, bundles, gds, the reverse of the dependency chain. The begin
        // order checked later therefore has to come from the dependencies.
        manager.Set(new LoadingItemBase[] { scene, bundles, gds });

        var begun = new List<string>();
        var rates = new List<float>();
        bool allDone = false;
        Action<LoadingItemBase> onBegin = item => begun.Add(item.name);
        Action<LoadingItemBase> onComplete = item => rates.Add(LoadingItemBase.LoadingRate);
        Action onAll = () => allDone = true;
        LoadingItemBase.LoadingBeginEvent += onBegin;
        LoadingItemBase.LoadingCompleteEvent += onComplete;
        LoadingItemBase.AllItemsLoadingCompleteEvent += onAll;
        try
        {
            // AllRate is static, and without this reset it would keep the sum from an earlier run.
            LoadingItemsManagerBase.AllRate = 0;
            root.SetActive(true);
            manager.StartProgress();
            // 3 + 1 + 2 = 6.
            Assert.Equal(6, LoadingItemsManagerBase.AllRate);

            // The waits run one after another, 0.3 + 0.1 + 0.2 s, which is about 30 frames at 0.02
            // s; 200 frames is only an upper bound.
            for (int frame = 0; frame < 200 && !allDone; frame++)
                EngineLoop.Step(0.02f);

            Assert.True(allDone);
            Assert.Equal(new[] { "gds", "bundles", "scene" }, begun);
            // After each completion the rate is done weight over total: 3/6 = 0.5, then 4/6 ≈
            // 0.667, then 6/6 = 1.
            Assert.Equal(new[] { 0.5, 0.667, 1 }, rates.Select(r => Math.Round(r, 3)));
            Assert.Equal(1f, LoadingItemBase.PretendLoadingRate, 3);
        }
        finally
        {
            LoadingItemBase.LoadingBeginEvent -= onBegin;
            LoadingItemBase.LoadingCompleteEvent -= onComplete;
            LoadingItemBase.AllItemsLoadingCompleteEvent -= onAll;
            UnityEngine.Object.Destroy(root);
        }
    }

    [Fact]
    public void SwitchingOffAFinishedItemLetsTheOthersStillCompleteTheLoading()
    {
        var root = new GameObject("loading");
        root.SetActive(false);
        var first = new GameObject("first").AddComponent<WaitItem>();
        var second = new GameObject("second").AddComponent<WaitItem>();
        first.transform.SetParent(root.transform);
        second.transform.SetParent(root.transform);
        // Weight 0: these items add nothing to the shared rates that the other test checks.
        first.Set(0.1f, 0);
        second.Set(0.1f, 0, first);

        bool allDone = false;
        // The first item is switched off from its own completion handler, before the second item,
        // which depends on it, begins.
        Action<LoadingItemBase> onComplete = item => { if (item == first) first.gameObject.SetActive(false); };
        Action onAll = () => allDone = true;
        LoadingItemBase.LoadingCompleteEvent += onComplete;
        LoadingItemBase.AllItemsLoadingCompleteEvent += onAll;
        try
        {
            root.SetActive(true);
            for (int frame = 0; frame < 100 && !allDone; frame++)
                EngineLoop.Step(0.02f);

            // The second item still completes even though the item it depended on is now inactive.
            Assert.Equal(LoadingItemBase.EStatus.Completed, second.Status);
            Assert.True(allDone);
        }
        finally
        {
            LoadingItemBase.LoadingCompleteEvent -= onComplete;
            LoadingItemBase.AllItemsLoadingCompleteEvent -= onAll;
            UnityEngine.Object.Destroy(root);
        }
    }
}
