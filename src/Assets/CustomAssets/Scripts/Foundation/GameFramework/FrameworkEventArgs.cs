using System;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework
{
    /// <summary>
    /// 框架事件参数基类
    /// </summary>
    public abstract class FrameworkEventArgs : EventArgs
    {
    }
}
