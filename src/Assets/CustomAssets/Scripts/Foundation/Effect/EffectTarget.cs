namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    /// <summary>
    /// 特效产生在谁的身上
    /// </summary>
    public enum EffectTarget
    {
        /// <summary>
        /// 我
        /// </summary>
        me = 0,
        /// <summary>
        /// 对方
        /// </summary>
        other = 1,
    }
}
