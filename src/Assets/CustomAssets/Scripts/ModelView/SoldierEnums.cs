namespace Assets.CustomAssets.Scripts.ModelView
{
    /// <summary>
    /// The side a soldier fights on.
    /// </summary>
    public enum CampEnum
    {
        Friend,
        Enemy,
    }

    /// <summary>
    /// What an enemy is doing: patrolling its area, alerted, attacking, or dead.
    /// </summary>
    public enum EnemyStateEnum
    {
        Patrol,
        Alert,
        Attack,
        Dead,
    }

    /// <summary>
    /// 武器类型：近身武器、远程武器、远程投掷武器
    /// </summary>
    public enum WeaponTypeEnum
    {
        Melee,
        Ranged,
        Throw,
    }

    /// <summary>
    /// 攻击类型：单体攻击或者范围攻击
    /// </summary>
    public enum WeaponAttackType
    {
        Single,
        Area,
    }
}
