/*
 * Base for the steps of a loading screen. Each item runs a subclass coroutine and reports real and
 * pretend progress, while shared static state combines all items into overall rates. An item
 * without dependencies starts in Start; an item with dependencies listens to LoadingCompleteEvent
 * and starts when its listed items are done. LoadingCoroutine wraps ActualLoadingCoroutine with
 * tracking and logging, then marks the item complete and posts the change and completion events.
 * Static handlers, registered once, recompute LoadingRate and PretendLoadingRate as weighted sums
 * over AllLoadingItemBases divided by LoadingItemsManagerBase.AllRate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;

using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    /// <summary>
    /// 加载项
    /// </summary>
    public abstract class LoadingItemBase : MonoBehaviour
    {
        public enum EStatus
        {
            Unknown, /* 未知状态 */

            Start, /* 加载开始 */

            Completed, /* 加载完成 */

            Error, /* 出现错误 */
        }

        /// <summary>
        /// 每一加载项开始加载调用
        /// </summary>
        public static System.Action<LoadingItemBase> LoadingBeginEvent;

        /// <summary>
        /// 每一加载项完成调用
        /// </summary>
        public static System.Action<LoadingItemBase> LoadingCompleteEvent;

        /// <summary>
        /// 所有加载项完成调用
        /// </summary>
        public static System.Action AllItemsLoadingCompleteEvent;

        /// <summary>
        /// 每一加载项进度改变变化
        /// </summary>
        public static System.Action<LoadingItemBase> LoadingProgressChangeEvent;

        /// <summary>
        /// 每一加载项进度改变变化(假的)
        /// </summary>
        public static System.Action<LoadingItemBase> PretendLoadingProgressChangeEvent;

        /// <summary>
        /// 加载项所有加载项
        /// </summary>
        protected static List<LoadingItemBase> AllLoadingItemBases = new List<LoadingItemBase>();

        [SerializeField]
        protected List<LoadingItemBase> DependLoadingItemList;   // 依赖项

        [SerializeField]
        protected float PretendTimer = 3;   // 加载时间累加对加载假象上限的影响

        [SerializeField]
        protected float PretendMax = 0.95f; // 假象的上限

        [SerializeField]
        protected bool NeedPretend = true;   // 是否需要假象

        /// <summary>
        /// 加载项相对比例 (或权重)，加载比例计算为：(加载项加载进度 * LoadingIntervalRelativeRate) / 总的相对比例(item1(绝对加载进度0.35 * LoadingIntervalRelativeRate1(8)) + item2(绝对加载进度0.5 * LoadingIntervalRelativeRate2(1)) + item3(绝对加载进度 1 * LoadingIntervalRelativeRate3(3)))
        /// </summary>
        [SerializeField]
        protected int LoadingIntervalRelativeRate;

        /// <summary>
        /// 加载进度
        /// </summary>
        protected float LoadingProgressField = 0;

        /// <summary>
        /// 加载进度（假的）
        /// </summary>
        protected float PretendLoadingProgressField;

        /// <summary>
        /// 是否开始加载
        /// </summary>
        private bool _startLoading;

        /// <summary>
        /// 加载时间控制
        /// </summary>
        private float _loadingTimer;

        /// <summary>
        /// 标记是否已注册监听LoadingProgressChange事件
        /// </summary>
        private static bool _registerLoadingProgressChangeEvent;

        /// <summary>
        /// Number of currently enabled items sharing the aggregate handlers.
        /// </summary>
        private static int _enabledItemCount;

        /// <summary>
        /// Counts Update calls from the loading start until Status becomes Completed; it is used
        /// only in the completion log.
        /// </summary>
        private int _frames;

        /// <summary>
        /// item加载协程
        /// </summary>
        /// <returns> 加载协程 </returns>
        protected abstract IEnumerator ActualLoadingCoroutine();

        // Public Property

        /// <summary>
        /// 是否需要加载
        /// </summary>
        public virtual bool NeedLoading
        {
            get
            {
                // Completed is the only status that needs no load; an item in Error still counts
                // as needing one.
                switch (Status)
                {
                    case EStatus.Unknown:
                    case EStatus.Start:
                    case EStatus.Error:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// 加载项进度控制
        /// </summary>
        public EStatus Status { get; set; }

        /// <summary>
        /// 所有加载项整体加载进度
        /// </summary>
        public static float LoadingRate { get; private set; }

        /// <summary>
        /// 所有加载项整体加载进度 (假的)
        /// </summary>
        public static float PretendLoadingRate { get; private set; }

        /// <summary>
        /// 临时显示加载内容
        /// </summary>
        /// <value> 临时显示加载内容. </value>
        public string ProgressText { get; set; }

        /// <summary>
        /// 加载进度
        /// </summary>
        public virtual float LoadingProgress
        {
            get
            {
                return LoadingProgressField;
            }

            protected set
            {
                Utility.SetValueAndSendChangeEvent(value, ref LoadingProgressField, () => {
                    Utility.SafePostEvent(LoadingProgressChangeEvent, this);
                });
            }
        }

        /// <summary>
        /// 加载假象
        /// </summary>
        /// <value> The pretend loading progress. </value>
        public virtual float PretendLoadingProgress
        {
            get
            {
                return PretendLoadingProgressField;
            }

            set
            {
                Utility.SetValueAndSendChangeEvent(value, ref PretendLoadingProgressField, () => {
                    Utility.SafePostEvent(PretendLoadingProgressChangeEvent, this);
                });
            }
        }

        protected virtual void Update()
        {
            // Pretend progress runs only between LoadingCoroutine starting and Status becoming
            // Completed.
            if (_startLoading && Status != EStatus.Completed)
            {
                _frames++;

                // First phase: rises linearly over PretendTimer seconds, capped at PretendMax;
                // with 3 and 0.95, 1.5 s gives 0.5 and 2.9 s gives 0.95, not 0.967.
                if (_loadingTimer < PretendTimer)
                {
                    _loadingTimer += Time.deltaTime;
                    PretendLoadingProgress = Mathf.Min(PretendMax, _loadingTimer / PretendTimer);
                }
                else
                {
                    // Second phase: each frame closes a tenth of the remaining gap to 1, so 0.95
                    // becomes 0.955; only LoadingCoroutine sets it to exactly 1.
                    PretendLoadingProgress = (1 - PretendLoadingProgress) * 0.1f + PretendLoadingProgress;
                }
            }
        }

        protected virtual void OnEnable()
        {
            _enabledItemCount++;
            // The static handlers are shared by all items, so the flag keeps them from being added
            // once per item.
            if (!_registerLoadingProgressChangeEvent)
            {
                LoadingProgressChangeEvent += OnLoadingProgressChangeEvent;
                PretendLoadingProgressChangeEvent += OnPretendLoadingProgressChangeEvent;
                _registerLoadingProgressChangeEvent = true;
            }

            // Added on every enable; the list feeds both rate sums and the all-completed check.
            AllLoadingItemBases.Add(this);

            // Items without dependencies leave here, so they neither listen for completions nor
            // register the restart callback; they start from Start instead.
            if (IsDependLoadingItemListNullOrEmpty())
            {
                return;
            }

            LoadingCompleteEvent += OnLoadingCompleteEvent;
            
            ProgressText = string.Empty;

            // 监听重启游戏
            NoObjSingleton<RestartStrategy>.Instance.RegRestartCallback(OnRestartGame); 
        }

        public void StartProgress()
        {
            // A completed item keeps its weight out of AllRate and has its pretend progress reset
            // to 0.
            if (Status == EStatus.Completed)
            {
                PretendLoadingProgress = 0f;

                return;
            }

            // Adds this item's weight to the denominator used by both overall rate handlers.
            LoadingItemsManagerBase.AllRate += LoadingIntervalRelativeRate;
        }

        protected virtual void OnDisable()
        {
            // The shared handlers are removed only when the last enabled item is disabled.
            // Aggregates then stop updating until another item is enabled.
            if (--_enabledItemCount <= 0 && _registerLoadingProgressChangeEvent)
            {
                _registerLoadingProgressChangeEvent = false;
                LoadingProgressChangeEvent -= OnLoadingProgressChangeEvent;
                PretendLoadingProgressChangeEvent -= OnPretendLoadingProgressChangeEvent;
            }

            // Mirrors OnEnable, where only items with dependencies subscribed to
            // LoadingCompleteEvent.
            if (IsDependLoadingItemListNullOrEmpty())
            {
                return;
            }

            LoadingCompleteEvent -= OnLoadingCompleteEvent;
        }

        protected virtual void Start()
        {
           // Dependency-free items start immediately; the others wait for OnLoadingCompleteEvent.
           if (IsDependLoadingItemListNullOrEmpty())
           {
               StartCoroutine(LoadingCoroutine());
           }
        }

        private bool IsDependLoadingItemListNullOrEmpty()
        {
            return DependLoadingItemList == null || DependLoadingItemList.Count == 0;
        }

        private void OnLoadingCompleteEvent(LoadingItemBase loadingItem)
        {
            // Starts only if not yet started, the finished item is one of this item's
            // dependencies, and every dependency either reports NeedLoading false or is Completed;
            // with dependencies A and B, A finishing alone does nothing, and B finishing
            // afterwards starts this item.
            if (_startLoading || !DependLoadingItemList.Contains(loadingItem) || !DependLoadingItemList.All(item => !item.NeedLoading || item.Status == EStatus.Completed))
            {
                return;
            }
            
            StartCoroutine(LoadingCoroutine());
        }

        private IEnumerator LoadingCoroutine()
        {
            // 延长一帧避免与对象对象激活事件冲突
            yield return null;

            // Setting _startLoading also lets Update drive pretend progress and makes later
            // OnLoadingCompleteEvent calls return early.
            _startLoading = true;
            Status = EStatus.Start;
            _loadingTimer = 0f;

            #region 打点

            // A counter shared by all items gives each started item its order number, formatted to
            // two digits, so 3 becomes "03".
            int loadingItemIndex = ++LoadingItemsManagerBase.LoadingItemIndex;
            string loadingItemIndexStr = loadingItemIndex.ToString("00");

            #endregion

            Utility.SafePostEvent(LoadingBeginEvent, this);

            EDebug.Log("$$$ LoadingItem start: " + name);

            #region 统计开始时间

            // Names look like "03_Name_0St" here and "03_Name_1Ed" at the end, pairing start and
            // end by order number and object name.
            string startEventName = loadingItemIndexStr + "_" + name + "_0St";             
            TrackController.Track(TrackCategory.LOADING_ITEM, startEventName);

            #endregion

            var start = System.DateTime.Now;

            // Runs the subclass's loading to its end before anything below; the DateTime
            // difference measures wall time across it.
            yield return ActualLoadingCoroutine();

            var span = System.DateTime.Now - start;

            EDebug.Log("$$$ LoadingItem complete: " + name + " Frames: " + _frames + " Timer: " + span.TotalMilliseconds);

            #region 统计结束时间

            string endEventName = loadingItemIndexStr + "_" + name + "_1Ed";

            TrackController.Track(TrackCategory.LOADING_ITEM, endEventName);

            #endregion

            // Both progress values are set to 1 before Status becomes Completed, so any change
            // event from these setters runs while Status is still Start.
            LoadingProgress = 1;
            PretendLoadingProgress = 1;
            Status = EStatus.Completed;

            yield return null;

            // Posted again after a frame with Status Completed, so the all-completed check counts
            // this item and LoadingCompleteEvent can start items that depend on it.
            Utility.SafePostEvent(LoadingProgressChangeEvent, this);
            Utility.SafePostEvent(PretendLoadingProgressChangeEvent, this);
            Utility.SafePostEvent(LoadingCompleteEvent, this);
        }

        // 整体加载项加载进度控制
        private static void OnLoadingProgressChangeEvent(LoadingItemBase loadingItemBase)
        {
            // Weighted average of real progress: weights 8, 1 and 3 at progress 0.35, 0.5 and 1
            // sum to 6.3, and with AllRate 12, LoadingRate is 0.525.
            LoadingRate = AllLoadingItemBases.Sum(loadingItem => loadingItem.LoadingProgress * loadingItem.LoadingIntervalRelativeRate) / LoadingItemsManagerBase.AllRate;
            
            // 判断所有加载项都已加载完成
            if (AllLoadingItemBases.All(loadingItem => loadingItem.Status == EStatus.Completed))
            {
                // Checked on every real progress change, not only when an item completes.
                Utility.SafePostEvent(AllItemsLoadingCompleteEvent);
            }
        }

        private static void OnPretendLoadingProgressChangeEvent(LoadingItemBase loadingItemBase)
        {

            // Same weighting as LoadingRate but over pretend progress, so it keeps moving while
            // real progress stands still.
            PretendLoadingRate = AllLoadingItemBases.Sum(loadingItem => loadingItem.PretendLoadingProgress * loadingItem.LoadingIntervalRelativeRate) /LoadingItemsManagerBase.AllRate;
        }

        private static void OnRestartGame()
        {
            // Resets shared state for a restarted game; AllRate is set to 1, so a division by it
            // before any StartProgress call does not divide by zero.
            PretendLoadingRate = 0;
            LoadingRate = 0;
            LoadingItemsManagerBase.AllRate = 1;
            AllLoadingItemBases.Clear();
            LoadingBeginEvent = null;
            LoadingCompleteEvent = null;
            AllItemsLoadingCompleteEvent = null;
            LoadingProgressChangeEvent = null;
            // With LoadingProgressChangeEvent set to null, clearing the flag lets the next
            // OnEnable subscribe the shared handlers again.
            _registerLoadingProgressChangeEvent = false;
        }
    }
}
