/*
 * On entering its animator state, starts a coroutine through Utility that waits DelayTime seconds
 * and then writes a random id to the integer parameter named StateString.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using System;
using System.Collections;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    public class DelayRandomSetTrigger : StateMachineBehaviour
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
            yield return new WaitForSeconds(DelayTime);
            // The integer Random.Range excludes its upper bound, so the id is 1, 2 or 3.
            int nextStateId = UnityEngine.Random.Range(1, 4);


            // The animator may have been destroyed during the wait, and Unity's null check on
            // destroyed objects then skips the write.
            if (animator != null && animator.gameObject != null)
            {
                animator.SetInteger(StateString, nextStateId);
            }
        }

    }
}
