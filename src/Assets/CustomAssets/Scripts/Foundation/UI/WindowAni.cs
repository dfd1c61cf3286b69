namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    /// <summary>
    /// 窗口动画
    /// </summary>
    public enum WindowAni
    {
        /// <summary>
        /// 默认打开动画
        /// </summary>
        DefaultOpen,
        /// <summary>
        /// 弹出式打开动画
        /// </summary>
        PopupOpen,
        /// <summary>
        /// 透明打开动画
        /// </summary>
        AlphaFadeOpen,
        /// <summary>
        /// 左侧出入动画
        /// </summary>
        LeftInOpen,
        /// <summary>
        /// 弹出式关闭动画
        /// </summary>
        PopupClose,
        /// <summary>
        /// 透明关闭动画
        /// </summary>
        AlphaFadeClose,
        /// <summary>
        /// 左侧滑出关闭动画
        /// </summary>
        LeftOutClose,
        /// <summary>
        /// 默认关闭动画
        /// </summary>
        DefaultClose,
        /// <summary>
        /// 由下至上打开动画
        /// </summary>
        DownToUpOpen,
        /// <summary>
        /// 由下至上关闭动画
        /// </summary>
        DownToUpClose,
        /// <summary>
        /// 关闭动画->无动画
        /// </summary>
        CloseAniNone,
    }
}
