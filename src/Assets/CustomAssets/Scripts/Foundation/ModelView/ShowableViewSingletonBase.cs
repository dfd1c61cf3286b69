/*
 * Singleton view that is shown and hidden through static calls and is optionally tracked on a
 * UiStackController. Show and Hide act on the current Instance cast to this type and do nothing
 * when there is none. Showing activates the object and pushes it onto the stack; hiding
 * deactivates it and pops it. While enabled, the close button calls Hide and the view listens for
 * stack pushes and pops.
 */
using Assets.CustomAssets.Scripts.Foundation.UI;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.ModelView
{
    public abstract class ShowableViewSingletonBase<T> : ViewSingletonBase<T> where T : ModelViewBase
    {
        [SerializeField]
        protected Button CloseButton;
        [SerializeField]
        protected UiStackController UiStackController;

        /// <summary>
        /// Null when no singleton instance is set or when it is not a
        /// ShowableViewSingletonBase&lt;T&gt;.
        /// </summary>
        private static ShowableViewSingletonBase<T> OpenCloseViewSingletonBaseInstance
        {
            get { return Instance as ShowableViewSingletonBase<T>; }
        }

        public static void Show()
        {
            if (OpenCloseViewSingletonBaseInstance != null)
            {
                OpenCloseViewSingletonBaseInstance.ShowView();
            }
        }

        public static void Hide()
        {
            if (OpenCloseViewSingletonBaseInstance != null)
            {
                OpenCloseViewSingletonBaseInstance.HideView();
            }
        }

        public static void HideAll()
        {
            // Unlike Show and Hide, this assumes an instance exists and does no null check.
            OpenCloseViewSingletonBaseInstance.HideAllView();
        }

        protected virtual void ShowView()
        {
            // Activating first runs OnEnable, so the stack handlers are subscribed before the
            // push.
            gameObject.SetActive(true);
            if (UiStackController != null)
            {
                UiStackController.Push(this);
            }
        }

        protected virtual void HideView()
        {
            // Deactivating first runs OnDisable, which unsubscribes from the stack before Pop, so
            // this view's own pop handler is not reached from this path.
            gameObject.SetActive(false);
            if (UiStackController != null)
            {
                UiStackController.Pop(this);
            }
        }

        protected virtual void HideAllView()
        {
            // This only empties the stack; any hiding is left to the stack's pop handling, and
            // this object is not deactivated directly.
            if (UiStackController != null)
            {
                UiStackController.PopAll();
            }
        }

        protected virtual void OnEnable()
        {
            if (CloseButton != null)
            {
                CloseButton.onClick.AddListener(Hide);
            }
            // UiStackController may be unassigned, as ShowView and HideView
            // allow.
            if (UiStackController != null)
            {
                UiStackController.PopEvent += OnUiPopEvent;
                UiStackController.PushEvent += OnUiPushEvent;
            }
        }

        protected virtual void OnDisable()
        {
            if (CloseButton != null)
            {
                // Hide is a static method, so the delegate removed here equals the one added in
                // OnEnable.
                CloseButton.onClick.RemoveListener(Hide);
            }
            if (UiStackController != null)
            {
                UiStackController.PopEvent -= OnUiPopEvent;
                UiStackController.PushEvent -= OnUiPushEvent;
            }
        }

        protected virtual void OnUiPopEvent(MonoBehaviour monoBehaviour)
        {
            // Handles pops started elsewhere; the active check stops a view that is already hidden
            // from running Hide again.
            if (monoBehaviour != this || !gameObject.activeInHierarchy)
            {
                return;
            }
            Hide();
        }

        protected virtual void OnUiPushEvent(MonoBehaviour monoBehaviour)
        {
            // Deactivates whichever MonoBehaviour the stack reports as pushed, not necessarily
            // this view.
            monoBehaviour.gameObject.SetActive(false);
        }
    }
}
