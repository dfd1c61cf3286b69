namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    /// <summary>
    /// 窗口显示层级
    /// </summary>
    public enum WindowLayer
    {
        /// <summary>
        /// PVE界面
        /// </summary>
        SinglePVEUI = 0,
        /// <summary>
        /// 界面层，全屏显示
        /// 如：主界面，玩家信息界面
        /// 界面增加自动UI处理，打开该界面时隐藏主界面
        /// </summary>
        Screen = 1,

        /// <summary>
        /// 覆盖层，来自Screen，覆盖显示的界面，背后的界面无法交互
        /// </summary>
        Overlay = 2,

        /// <summary>
        /// 窗口层，来自Screen或Overlay，显示在其上的窗口，可用于区域内的表单填写，背后的界面可进行交互
        /// </summary>
        Popup = 3,

        /// <summary>
        /// 新手导航
        /// </summary>
        Guide = 4,

        /// <summary>
        /// 信息提示，带动画效果。五星VIP公告
        /// </summary>
        Tip = 5,

        /// <summary>
        /// 错误提示
        /// </summary>
        Error = 6,
    }
}
