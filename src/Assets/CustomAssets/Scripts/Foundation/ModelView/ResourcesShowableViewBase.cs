/*
 * Showable view that instantiates its content from a resources path on every show and destroys it
 * on hide, so the loaded object exists only while the view is shown.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.ModelView
{
    public abstract class ResourcesShowableViewBase<T> : ShowableViewSingletonBase<T> where T : ModelViewBase
    {
        [SerializeField]
        protected string ResPath;
        [SerializeField]
        protected RectTransform RootRectTransform;

        private RectTransform _childRectTransform;

        protected override void ShowView()
        {
            // The loaded prefab is cloned and added as the last child of RootRectTransform before
            // the base method activates the view.
            _childRectTransform = Utility.AddChildAsLastSibling(Instantiate(Res.Assets.Load<RectTransform>(ResPath)), RootRectTransform, null);
            base.ShowView();
        }

        protected override void HideView()
        {
            // Requires ShowView to have run first, because _childRectTransform is set only there.
            Destroy(_childRectTransform.gameObject);
            _childRectTransform = null;
            base.HideView();
        }
    }
}
