namespace Assets.CustomAssets.Scripts.ModelView
{
    // Types of serialized fields (SoldierBaseModelView, EnemyBaseModelView, WeaponModelView); no code
    // names a value, so they hold none.

    /// <summary>
    /// The side a soldier fights on.
    /// </summary>
    public enum CampEnum
    {
    }

    /// <summary>
    /// What an enemy is doing.
    /// </summary>
    public enum EnemyStateEnum
    {
    }

    /// <summary>
    /// 武器类型：近身武器、远程武器、远程投掷武器
    /// </summary>
    public enum WeaponTypeEnum
    {
    }

    /// <summary>
    /// 攻击类型：单体攻击或者范围攻击
    /// </summary>
    public enum WeaponAttackType
    {
    }
}
