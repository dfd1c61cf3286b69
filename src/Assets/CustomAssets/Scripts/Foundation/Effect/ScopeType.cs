namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    /// <summary>
    /// 技能对象
    /// </summary>
    public enum ScopeType
    {
        /// <summary>
        /// 统领例如兵种强化
        /// </summary>
        scopeMe = 0,
        /// <summary>
        /// 队友
        /// </summary>
        scopeFriend = 1,
        /// <summary>
        /// 对方
        /// </summary>
        scopeEnemy = 2,
        /// <summary>
        /// 直线
        /// </summary>
        scopeLine = 3,
        /// <summary>
        /// 周围
        /// </summary>
        scopeCircle = 4,
    }
}
