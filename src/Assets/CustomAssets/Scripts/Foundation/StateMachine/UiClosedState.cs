/*
 * On entering its state, posts the animator's GameObject to the static ClosedUiAction through
 * Utility.SafePostEvent, so listeners learn which UI object reached this closed state.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    public class UiClosedState : StateMachineBehaviour
    {
        public static Action<GameObject> ClosedUiAction;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator,stateInfo,layerIndex);
            Utility.SafePostEvent(ClosedUiAction, animator.gameObject);
        }
    }
}
