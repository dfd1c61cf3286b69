/*
 * Tracks one PVE mission's rewards and full-star challenge flags, built from a PveScene table row
 * and, optionally, a ProtoPve progress message. InitReward fills RewardInfo and InitChallenge
 * builds ChallengeList. RefreshChallenge later updates that list in place, so InitChallenge must
 * run first.
 */
using System;
using System.Collections.Generic;
using Com.Albetro.Cod.Protocol;
using UFramework;

namespace Assets.CustomAssets.Scripts.Model.Pve
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public class PveMissionState
    {
        /// <summary>
        /// 任务id
        /// </summary>
        public int Id;

        /// <summary>
        /// 是否完成
        /// </summary>
        public bool Finished;

        /// <summary>
        /// 奖励信息
        /// </summary>
        public PveRewardInfo RewardInfo;

        /// <summary>
        /// 挑战任务列表
        /// </summary>
        public List<PveChallengeState> ChallengeList;

        /// <summary>
        /// 初始化任务奖励信息
        /// </summary>
        public void InitReward(PveScene missionInfo)
        {
            // RewardResource must hold exactly two values, read as Can then Steel; any other count
            // logs an error and leaves RewardInfo as it was.
            var reward = missionInfo.RewardResource;
            if (reward.Count != 2)
            {
                UnityEngine.Debug.LogError("PveMissionState::InitReward parse reward error : mission id : " + missionInfo.Id);
                return;
            }

            RewardInfo = new PveRewardInfo();
            RewardInfo.Can = reward[0];
            RewardInfo.Steel = reward[1];
            var itemIds = missionInfo.RewardItem;
            var itemNumbers = missionInfo.RewardItemCount;
            // On a length mismatch, RewardInfo keeps its Can and Steel values but ItemList stays
            // null.
            if (itemIds.Count != itemNumbers.Count)
            {
                UnityEngine.Debug.LogError("PveMissionState::InitReward item id and count mismatch : mission id : " + missionInfo.Id);
                return;
            }
            RewardInfo.ItemList = new Dictionary<int, int>();
            // Ids and counts pair by index: [5, 7] with [2, 1] gives {5: 2, 7: 1}. A repeated id
            // makes Dictionary.Add throw.
            for (int i = 0; i < itemIds.Count; ++i)
            {
                int itemId = itemIds[i];
                int number = itemNumbers[i];
                RewardInfo.ItemList.Add(itemId, number);
            }
        }

        /// <summary>
        /// Replaces ChallengeList with one entry per full-star condition id, in table order;
        /// without a missionState every entry starts unfinished.
        /// </summary>
        public void InitChallenge(PveScene missionInfo, ProtoPve missionState = null)
        {
            ChallengeList = new List<PveChallengeState>();
            foreach (var value in missionInfo.FullStarConditionType)
            {
                PveChallengeState state = new PveChallengeState();
                state.Id = value;
                state.Finished = false;
                if (missionState != null)
                {
                    state.Finished = missionState.ConditionTypes.Contains(state.Id);
                }
                ChallengeList.Add(state);
            }
        }

        public void RefreshChallenge(ProtoPve missionState)
        {
            foreach (var state in ChallengeList)
            {
                // Only the flags change here; order and membership stay as InitChallenge built
                // them, and missionState must not be null.
                state.Finished = missionState.ConditionTypes.Contains(state.Id);
            }
        }
    }
}
