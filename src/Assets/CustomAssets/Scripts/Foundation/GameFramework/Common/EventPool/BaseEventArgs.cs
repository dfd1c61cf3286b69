namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.EventPool
{
    /// <summary>
    /// 事件基类
    /// </summary>
    public abstract class BaseEventArgs : FrameworkEventArgs
    {
        /// <summary>
        /// Id
        /// </summary>
        public abstract int Id { get; }

    }
}
