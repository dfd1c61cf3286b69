using Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.EventPool;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Event
{
    /// <summary>
    /// 游戏逻辑事件基类
    /// </summary>
    public abstract class GameEventArgs : BaseEventArgs
    {
    }
}
