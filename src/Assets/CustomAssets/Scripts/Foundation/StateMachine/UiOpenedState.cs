/*
 * Animator state behaviour that raises the shared static OpenedUiAction, through SafePostEvent,
 * each time the animator enters the state it is attached to.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    public class UiOpenedState : StateMachineBehaviour
    {
        public static System.Action OpenedUiAction;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            OpenedUiAction.SafePostEvent();
        }
    }
}
