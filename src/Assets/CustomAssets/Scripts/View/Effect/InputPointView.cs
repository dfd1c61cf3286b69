/*
 * Plays the input marker's animation on each model-view refresh by writing the integer Animator
 * parameter InputState.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Effect;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class InputPointView : ViewBase<InputPointModelView>
    {
        [SerializeField]
        protected Animator PointAnimator;

        private const string AnimatorCondition = "InputState";

        protected override void Refresh(object dataChangedInfos = null)
        {
            PlayAnim();
        }

        private void PlayAnim()
        {
            // Swaps between 1 and 2 so consecutive refreshes always write a different value: 0 or
            // 2 becomes 1, and 1 becomes 2. Any other value is left unchanged.
            if (PointAnimator.GetInteger(AnimatorCondition) == 1)
            {
                PointAnimator.SetInteger(AnimatorCondition, 2);
            }
            else if (PointAnimator.GetInteger(AnimatorCondition) == 2 || PointAnimator.GetInteger(AnimatorCondition) == 0)
            {
                PointAnimator.SetInteger(AnimatorCondition, 1);
            }
        }

        /// <summary>
        /// No Use
        /// </summary>
        private void Hide()
        {
            Destroy(gameObject);
        }
    }
}
