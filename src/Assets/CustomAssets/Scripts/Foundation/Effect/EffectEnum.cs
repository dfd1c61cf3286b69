namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    /// <summary>
    /// 特效等级 
    /// </summary>
    public enum EffectEnum
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 静止
        /// </summary>
        Still = 1,
        /// <summary>
        /// 抛物线,小于3格
        /// </summary>
        Parabola = 2,
        /// <summary>
        /// 直线，大于3格
        /// </summary>
        StraightLine = 3,
        /// <summary>
        /// 连线
        /// </summary>
        LinkLine = 4,
    }
}
