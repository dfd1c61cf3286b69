/*
 * On entering its state, walks the configured groups. A group fires when its LastStateName is
 * empty, or when it matches the newest state StateHistoryRecorder holds for this animator and
 * layer. Firing sends each listed message to the GameObject looked up by name through
 * GetGameObjectFunc. Without recorded history, named groups never fire, while groups with an empty
 * name always do.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.StateMachine
{

    /// <summary>
    /// 根据动画状态机的上一个状机态发送消息到指定的gameObject
    /// </summary>
    public class SendMessageToGameObjectAccordingToLastState : StateMachineBehaviour
    {
        /// <summary>
        /// One condition and the messages sent when it holds.
        /// </summary>
        [Serializable]
        public class LastStateGameObjectMessageInfos
        {
            public string LastStateName;

            public GameObjectMessageInfo[] GameObjectMessageInfos;
        }

        [Serializable]
        public class GameObjectMessageInfo
        {
            public string GameObjectName;
            public string Message;
        }
        
        /// <summary>
        /// Static and replaceable name lookup used for every message; by default it is
        /// RegisterGameObjectWithName.Get.
        /// </summary>
        public static Func<string,GameObject> GetGameObjectFunc = RegisterGameObjectWithName.Get;

        [SerializeField]
        protected LastStateGameObjectMessageInfos[] EnterLastStateGameObjectMessageInfoses;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            SendMessage(animator,layerIndex, EnterLastStateGameObjectMessageInfoses);
        }

        private static void SendMessage(Animator animator, int layerIndex,IEnumerable<LastStateGameObjectMessageInfos> lastStateGameObjectMessageInfoses)
        {
            foreach (var lastStateGameObjectMessageInfose in lastStateGameObjectMessageInfoses)
            {
                var lastStateName = lastStateGameObjectMessageInfose.LastStateName;
                if (string.IsNullOrEmpty(lastStateName))
                {
                    SendMessage(lastStateGameObjectMessageInfose);
                }
                else
                {
                    // A backwards count of 1 selects the newest recorded entry.
                    var lastStateInfo = StateHistoryRecorder.GetAnimatorStateInfo(animator, layerIndex, 1);
                    if (lastStateInfo.HasValue)
                    {
                        if (lastStateInfo.Value.IsName(lastStateName))
                        {
                            SendMessage(lastStateGameObjectMessageInfose);
                        }
                    }
                }
            }
        }

        private static void SendMessage(LastStateGameObjectMessageInfos lastStateGameObjectMessageInfos)
        {
            foreach (GameObjectMessageInfo gameObjectMessageInfo in lastStateGameObjectMessageInfos.GameObjectMessageInfos)
            {
                Utility.SendMessage(GetGameObjectFunc, gameObjectMessageInfo.GameObjectName, gameObjectMessageInfo.Message);
            }
        }
    }
}
