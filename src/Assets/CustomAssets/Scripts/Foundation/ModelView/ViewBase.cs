/*
 * Base for MonoBehaviour views that draw a model component of type T. The view either finds its
 * model or is given one, and subscribes to the model's DatasChangeEvent. Any number of change
 * events within one frame become a single Refresh, queued for LateUpdate through
 * Utility.ActionOnLateUpdate. Init runs once, lazily, just before the first refresh that actually
 * executes, and refreshes are skipped while the view is destroyed or inactive in the hierarchy.
 * ViewSingletonBase adds a per-T static Instance that survives scene loads.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.ModelView
{
    /// <summary>
    /// 所有ModelView的抽象基类
    /// </summary>
    public abstract class ViewBase<T> : MonoBehaviour where T : ModelViewBase
    {
        /// <summary>
        /// 数据模型
        /// </summary>
        protected T ModelViewField = null;

        /// <summary>
        /// 是否已经设置模型刷新事件
        /// </summary>
        protected bool RegisterRefresh = false;

        /// <summary>
        /// 是否已经销毁
        /// </summary>
        protected bool IsDestroyed = false;

        /// <summary>
        /// 第一次使用的时候Init
        /// </summary>
        protected bool InitFlag = false;

        /// <summary>
        /// 刷新UI
        /// </summary>
        /// <param name="dataChangedInfos"></param>
        protected abstract void Refresh(object dataChangedInfos = null);

        /// <summary>
        /// 数据模型
        /// </summary>
        public T ModelView
        {
            get
            {
                // Resolves the model on first access if Awake has not already done so; when no T
                // component is on the GameObject this still returns null after logging a warning.
                CheckAndSetDefaultModel();
                return ModelViewField;
            }
        }

        /// <summary>
        /// 给UI设置数据模型，仅供外部使用，该方法会添加刷新UI事件
        /// </summary>
        /// <param name="modelView"></param>
        public virtual void SetModelView(T modelView)
        {
            if (null != ModelViewField)
            {
                // Detaching from the previous model first keeps it from triggering refreshes on
                // this view after a swap; passing the same model again ends with exactly one
                // subscription, and passing null just detaches.
                ModelViewField.DatasChangeEvent -= RefreshOnLateUpdate;
            }

            ModelViewField = modelView;

            if (null != ModelViewField)
            {
                ModelViewField.DatasChangeEvent += RefreshOnLateUpdate;
            }
        }

        protected virtual void Awake()
        {
            CheckAndSetDefaultModel();
        }

        /// <summary>
        /// 检测首次使用时是否设置了ModelView，并且动态添加ModelView
        /// </summary>
        protected virtual void CheckAndSetDefaultModel()
        {
            if (null != ModelViewField)
            {
                return;
            }

            // Only a T on this same GameObject is picked up; a model that was set explicitly is
            // never replaced, because of the early return above.
            if (null != GetComponent<T>())
            {
                SetModelView(GetComponent<T>());
            }
            else
            {
                EDebug.LogWarning(string.Format("Missing {0} MoldView on the GameObject {1}",
                    typeof(T).Name, gameObject.name));
            }
        }

        /// <summary>
        /// 在LateUpdate时刷新
        /// </summary>
        protected virtual void RefreshOnLateUpdate()
        {
            // 防止重复提交刷新事件
            if (RegisterRefresh)
            {
                // A refresh is already queued for this LateUpdate, so further change events in the
                // same frame collapse into it.
                return;
            }
            RegisterRefresh = true;

            var typeName = GetType().Name;
            var funcID = typeName + "::RefreshOnLateUpdate";
            Utility.ActionOnLateUpdate(null, o =>
            {
                // A change that arrives while the GameObject is inactive is dropped, not deferred:
                // the flag below is still cleared, so the view redraws only on the next change
                // event.
                if (!IsDestroyed && gameObject.activeInHierarchy)
                {
                    CheckInit();
                    Refresh(o);
                }
                // Cleared in every case so that the next change event can queue a new refresh.
                RegisterRefresh = false;
            }, funcID);
        }

        protected void CheckInit()
        {
            if (InitFlag)
            {
                return;
            }
            // InitFlag is set only after Init returns, so if Init throws it is tried again before
            // the next refresh.
            Init();
            InitFlag = true;
        }

        protected virtual void Init()
        {

        }

        protected virtual void OnDestroy()
        {
            // Read by a refresh that is already queued for LateUpdate, so that it does not touch a
            // destroyed view.
            IsDestroyed = true;
        }
    }

    /// <summary>
    /// 单例ViewBase<para/>
    /// 1、在Awake时设置自己为单例，并DontDestroyOnLoad<para/>
    /// 2、使它在Awake后显示或隐藏
    /// </summary>
    public abstract class ViewSingletonBase<T> : ViewBase<T> where T : ModelViewBase
    {
        /// <summary>
        /// Static members are per constructed generic type, so each T has its own Instance, holding
        /// whichever instance ran Awake last.
        /// </summary>
        public static ViewSingletonBase<T> Instance { get; private set; }

        /// <summary>
        /// Awake后是否激活
        /// </summary>
        [SerializeField]
        protected bool ActiveAfterAwake = false;

        protected override void Awake()
        {
            // Runs the base lookup first so the model is bound before the object may be
            // deactivated below.
            base.Awake();

            // Keeps the whole root hierarchy, not just this object, across scene loads.
            DontDestroyOnLoad(transform.root);
            Instance = this;

            // With the default of false, the view hides itself right after Awake until something
            // activates it.
            gameObject.SetActive(ActiveAfterAwake);
        }
    }
}
