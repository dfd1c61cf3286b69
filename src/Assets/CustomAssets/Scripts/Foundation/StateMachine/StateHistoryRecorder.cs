/*
 * Records, per animator and layer, the AnimatorStateInfo of each state as it exits, oldest first,
 * so other behaviours can look back through GetAnimatorStateInfo. The list is trimmed to the
 * length from StateHistoryNumberFunc, or to one entry when that delegate is unset. The table is
 * static and keyed by Animator, so every instance shares it, and nothing here removes an
 * animator's entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace  Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    /// <summary>
    /// 将动画状态机的历史记录起来，方便其他动画状态机的行为访问，目前应用：
    /// SendMessageToGameObjectAccordingToLastState
    /// </summary>
    public class StateHistoryRecorder : StateMachineBehaviour
    {
        public static Dictionary<Animator, Dictionary<int, List<AnimatorStateInfo>>> StateHistoryRecorderDictionary =
    new Dictionary<Animator, Dictionary<int, List<AnimatorStateInfo>>>();

        public static Func<Animator, int, int> StateHistoryNumberFunc;

        /// <summary>
        /// Returns null for an unknown animator or layer, a count below 1, or a count longer than
        /// the list. Example: with history [A, B, C], a count of 1 gives C, 2 gives B and 4 gives
        /// null.
        /// </summary>
        public static AnimatorStateInfo? GetAnimatorStateInfo(Animator animator, int layerIndex, int backwardsCount)
        {
            if (!StateHistoryRecorderDictionary.ContainsKey(animator))
            {
                return null;
            }
            Dictionary<int, List<AnimatorStateInfo>> dictionary = StateHistoryRecorderDictionary[animator];
            if (!dictionary.ContainsKey(layerIndex))
            {
                return null;
            }
            List<AnimatorStateInfo> history = dictionary[layerIndex];
            if (backwardsCount > 0 && history.Count >= backwardsCount)
                return history[history.Count - backwardsCount];//倒序数
            else
                return null;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);
            if (!StateHistoryRecorderDictionary.ContainsKey(animator))
            {
                StateHistoryRecorderDictionary.Add(animator, new Dictionary<int, List<AnimatorStateInfo>>());
            }
            Dictionary<int, List<AnimatorStateInfo>> dictionary = StateHistoryRecorderDictionary[animator];
            if (!dictionary.ContainsKey(layerIndex))
            {
                dictionary.Add(layerIndex, new List<AnimatorStateInfo>());
            }
            List<AnimatorStateInfo> history = dictionary[layerIndex];
            // Without the delegate, only the most recent exited state is kept.
            int historyNumber = 1;
            if (StateHistoryNumberFunc != null)
            {
                historyNumber = StateHistoryNumberFunc(animator, layerIndex);
            }
            history.Add(stateInfo);
            // Drops the oldest entries first. Example: limit 3 and [A, B, C] plus D gives [B, C,
            // D]; a limit of 0 or less leaves the list empty.
            while (history.Count > historyNumber)
            {
                history.RemoveAt(0);
            }
        }
    }
}
