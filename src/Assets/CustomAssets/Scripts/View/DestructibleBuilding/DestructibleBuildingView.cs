/*
 * Redraws a destructible building from its model view on each Refresh. The blood bar is updated,
 * the building pulses in scale when IsAttacked is set, and at Hp zero or below the first child is
 * shown and the bar hidden. The bar is made lazily under the PVESceneCanvas singleton on the first
 * Refresh and reused afterwards, so RefreshBloodBar must run before RefreshLife, which calls Hide
 * on it.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.DestructibleBuilding;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using DG.Tweening;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.DestructibleBuilding
{
    public class DestructibleBuildingView :ViewBase<DestructibleBuildingModelView>
    {
        [SerializeField] protected BloodBarModelView BloodBar;
        private BloodBarModelView _bloodBarModelView;
        /// <summary>
        /// True while the grow-and-shrink tween runs. It clears only when the second tween
        /// completes, so attacks during that second start no new pulse.
        /// </summary>
        private bool _isScaling;
        protected override void Refresh(object dataChangedInfos = null)
        {
            RefreshBloodBar();
            RefreshAttacked();
            RefreshLife();
        }

        void RefreshAttacked()
        {
            if (!ModelView.IsAttacked)
                return;
            if (!_isScaling)
            {
                _isScaling = true;
                // Scales to 3 over 0.5 s, then to 2 over 0.5 s, ending at 2 whatever the scale was
                // before.
                transform.DOScale(new Vector3(3, 3, 3), 0.5f).OnComplete(() =>
                {
                    transform.DOScale(new Vector3(2, 2, 2), 0.5f).OnComplete(() =>
                    {
                        _isScaling = false;
                    });
                }    );
                
            }
        }

        void RefreshLife()
        {
            if (ModelView.Hp <= 0)
            {
                DestroySelf();
            }
        }

        void DestroySelf()
        {
            // Needs at least one child; every Refresh with Hp at or below zero repeats this.
            transform.GetChild(0).gameObject.SetActive(true);
            _bloodBarModelView.Hide();
        }

        void RefreshBloodBar()
        {
            if (_bloodBarModelView != null)
            {
                _bloodBarModelView.SetData(ModelView);
                return;
            }
            _bloodBarModelView = GetPrefabModelView(BloodBar);
            _bloodBarModelView.SetData(ModelView);
        }
        private T GetPrefabModelView<T>(T prefab) where T : Component
        {
            T modelView = Utility.AddChildAsLastSibling(prefab, Singleton<Assets.CustomAssets.Scripts.View.Ui.PVESceneCanvas>.Instance.transform); //UI
            return modelView;
        }
    }
}
