namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.TaskPool
{
    /// <summary>
    /// 任务接口。
    /// </summary>
    internal interface ITask
    {
        /// <summary>
        /// 获取任务序列编号。
        /// </summary>
        int SerialId { get; }

        /// <summary>
        /// 获取任务是否完成。
        /// </summary>
        bool Done { get; }
    }
}
