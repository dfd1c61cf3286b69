/*
 * On entering its animator state, starts a coroutine through Utility that waits DelayTime seconds
 * and then sets the integer parameter StateString to NextStateId.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using System.Collections;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    public class DelaySetTrigger : StateMachineBehaviour
    {

        [SerializeField]
        protected int NextStateId;

        [SerializeField]
        protected float DelayTime;

        [SerializeField]
        protected string StateString = "StateId";

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            Utility.UtilityStartCoroutine(DelaySetTriggerCoroutine(animator));
        }

        private IEnumerator DelaySetTriggerCoroutine(Animator animator)
        {
            // Each entry starts its own coroutine, so rapid re-entries queue several writes, and a
            // write lands even if the state has been left.
            yield return new WaitForSeconds(DelayTime);
            animator.SetInteger(StateString, NextStateId);
        }

    }
}
