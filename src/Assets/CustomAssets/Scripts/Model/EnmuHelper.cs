namespace Assets.CustomAssets.Scripts.Model
{
    /// <summary>
    /// 兵种类型
    /// </summary>
    public enum ArmyType
    {
        /// <summary>
        /// 步兵
        /// </summary>
        Soldier=1,

        /// <summary>
        /// 坦克
        /// </summary>
        Tank=2,

        /// <summary>
        /// 机甲
        /// </summary>
        Mecha =3,

        /// <summary>
        /// 飞机
        /// </summary>
        Plane=4
    }

    /// <summary>
    /// 兵种职业
    /// </summary>
    public enum ArmsType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,
        /// <summary>
        /// 步兵
        /// </summary>
        Soldier = 1,
        /// <summary>
        /// 坦克
        /// </summary>
        Tank = 2,
        /// <summary>
        /// 机甲
        /// </summary>
        Machine = 3,
        /// <summary>
        /// 飞机
        /// </summary>
        Plane = 4,
        // other spellings used by CODUtil
        None = All, Mecha = Machine,
    }

    /// <summary>
    /// 角色行动类型
    /// </summary>
    public enum AtcionType
    {
        /// <summary>
        /// 无行动
        /// </summary>
        Idle=0,
        /// <summary>
        /// 移动中
        /// </summary>
        Move=1,
        /// <summary>
        /// 攻击中
        /// </summary>
        Attack=2,
        /// <summary>
        /// 已死亡
        /// </summary>
        Die=3
    }

    /// <summary>
    /// Attack is 0, so an unassigned BattleType reads as Attack.
    /// </summary>
    public enum BattleType
    {
        Attack = 0,
        Defense = 1,
        AttackHelp = 2,
        DefenseHelp = 3
    }

    /// <summary>
    /// 建筑状态
    /// </summary>
    public enum BuildingStatus
    {
        /// <summary>
        /// None is 0, so a building status that is never set reads as None.
        /// </summary>
        None=0,
        /// <summary>
        /// 升级中
        /// </summary>
        Upgrade=1,
        /// <summary>
        /// 完成
        /// </summary>
        Complete=2
    }
}
