/*
 * On entering its state, calls Unity SendMessage with Message on the animator's GameObject.
 * DontRequireReceiver means no error is raised when no component handles it.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    public class SendMessageWhenEnter : StateMachineBehaviour
    {
        [SerializeField]
        protected string Message;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo,layerIndex);
            animator.gameObject.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
       
        }
    }
}
