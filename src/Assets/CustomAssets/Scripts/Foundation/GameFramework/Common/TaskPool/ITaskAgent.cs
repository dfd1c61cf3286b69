namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.TaskPool
{
    /// <summary>
    /// 任务代理接口。
    /// </summary>
    internal interface ITaskAgent<T> where T : ITask
    {
        /// <summary>
        /// 获取任务。
        /// </summary>
        T Task { get; }

        /// <summary>
        /// 初始化任务代理。
        /// </summary>
        void Init();

        /// <summary>
        /// 任务代理轮询。
        /// </summary>
        /// <param name="elapseSeconds">逻辑流逝时间（秒）。</param>
        /// <param name="realElapseSeconds">真实流逝时间（秒）。</param>
        void Update(float elapseSeconds, float realElapseSeconds);

        /// <summary>
        /// 关闭并清理等待下载代理。
        /// </summary>
        void Shutdown();

        /// <summary>
        /// 开始处理任务。
        /// </summary>
        /// <param name="task">要处理的任务。</param>
        void Start(T task);

        /// <summary>
        /// 重置下载代理。
        /// </summary>
        void Reset();
    }
}
