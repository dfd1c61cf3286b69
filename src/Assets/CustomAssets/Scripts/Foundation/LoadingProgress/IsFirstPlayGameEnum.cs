namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    /// <summary>
    /// 是否是第一次进入游戏
    /// </summary>
    public enum IsFirstPlayGameEnum
    {
        /// <summary>
        /// 是一个玩家第一次玩这个游戏
        /// </summary>
        IsFirst = 0,
        /// <summary>
        /// 不是一个玩家第一次玩这个游戏
        /// </summary>
        NotFirst = 1
    }
}
