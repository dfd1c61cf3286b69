using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Pve
{
    /// <summary>
    /// 挑战任务状态
    /// </summary>
    public class PveChallengeState
    {
        /// <summary>
        /// 任务Id
        /// </summary>
        public int Id;

        /// <summary>
        /// 是否完成
        /// </summary>
        public bool Finished;
    }
}
