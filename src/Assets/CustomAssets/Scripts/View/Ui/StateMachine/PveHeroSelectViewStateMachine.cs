/*
 * Drives a hero's idle animation from Animator states. When the default idle state is entered, it
 * sets the "IdleState" integer to DefaultStateIndex, waits a random time, then sets it to a
 * randomly picked entry of ActionStateIndexList. When a non-default state exits, it sets
 * "IdleState" back to DefaultStateIndex. Each state using this behaviour carries its own
 * StateIndex, which decides which branch applies.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.View.World;


namespace Assets.CustomAssets.Scripts.View.Ui.StateMachine
{
    public class PveHeroSelectViewStateMachine : StateMachineBehaviour
    {
        public int[] ActionStateIndexList;
        public float ChangeStateTimeMax;
        public float ChangeStateTimeMin;
        public int DefaultStateIndex;
        public int StateIndex;
        
        // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            if (StateIndex == DefaultStateIndex)
            {
                animator.SetInteger("IdleState", DefaultStateIndex);
                // The float overload of Random.Range can return either bound, so min 3 and max 6
                // give a wait anywhere from 3 to 6 seconds.
                var changeStateTime = UnityEngine.Random.Range(ChangeStateTimeMin, ChangeStateTimeMax);
                Utility.DoSomethingAfterSeconds(changeStateTime, () =>
                {
                    // Unity's == reports a destroyed Animator as null, so nothing happens if the
                    // hero was removed during the delay.
                    if (animator == null)
                    {
                        return;
                    }

                    // The int overload excludes the upper bound, so three entries give index 0, 1
                    // or 2.
                    var actionIndex = UnityEngine.Random.Range(0, ActionStateIndexList.Length);

                    if (animator == null)
                    {
                        return;
                    }

                    animator.SetInteger("IdleState", ActionStateIndexList[actionIndex]);
                });
            }
        }

        // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (StateIndex != DefaultStateIndex)
            {
                animator.SetInteger("IdleState", DefaultStateIndex);
            }
        }
    }
}
