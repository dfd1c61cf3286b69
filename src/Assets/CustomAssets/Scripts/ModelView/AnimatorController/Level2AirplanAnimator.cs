/*
 * Writes the given integer to the Animator parameter named state on the Animator assigned in the
 * Inspector.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.AnimatorController
{
    public class Level2AirplanAnimator : MonoBehaviour
    {
        [SerializeField]
        protected Animator Animator;

        public void SetState(int state)
        {
            Animator.SetInteger("state", state);
        }
    }
}
