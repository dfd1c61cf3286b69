namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    /// <summary>
    /// 角度
    /// </summary>
    public enum EffectRotate
    {
        /// <summary>
        /// 右方
        /// </summary>
        right = 0,
        /// <summary>
        /// 左方
        /// </summary>
        left = 1,
        /// <summary>
        /// 攻击方位置
        /// </summary>
        sender = 2,
        /// <summary>
        /// 被攻击方位置
        /// </summary>
        target = 3,
        /// <summary>
        /// 从攻击方到被攻击方
        /// </summary>
        sender2target = 4,
        /// <summary>
        /// 从被攻击方到攻击方
        /// </summary>
        target2sender = 5,
        /// <summary>
        /// 起始格子
        /// </summary>
        previous = 6,
        /// <summary>
        /// 起始格子相反
        /// </summary>
        previousAgainst = 7,
    }
}
