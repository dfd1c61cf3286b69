using System;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Event
{
    /// <summary>
    /// 事件管理器接口
    /// </summary>
    public interface IEventManager
    {
        /// <summary>
        /// 事件是否包含指定 ID 的事件响应函数
        /// </summary>
        /// <param name="id">事件 ID</param>
        /// <param name="handler">事件响应函数</param>
        bool HasHandler(int id, EventHandler<GameEventArgs> handler);

        /// <summary>
        /// 注册事件响应函数
        /// </summary>
        /// <param name="id">事件 ID</param>
        /// <param name="handler">事件响应函数</param>
        bool RegisterHandler(int id, EventHandler<GameEventArgs> handler);

        /// <summary>
        /// 移除事件响应函数
        /// </summary>
        /// <param name="id">事件 ID</param>
        /// <param name="handler">事件响应函数</param>
        bool UnregisterHandler(int id, EventHandler<GameEventArgs> handler);

        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        void Fire(object sender, GameEventArgs e);

        /// <summary>
        /// 立即触发事件, 与Fire不同点是, 在调用事件响应函数时, 此函数会强制检查Fire是否会导致死循环
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        void FireNow(object sender, GameEventArgs e);
    }
}
