namespace BattleLogic.Model
{
    /// <summary>
    /// Where in a frame abilities are checked: skills at the start and end, buffs in between.
    /// </summary>
    public enum TriggerFramePosition
    {
        FrameStart,
        FrameBuff,
        FrameEnd
    }

    /// <summary>
    /// Skill trigger, read from the PVPSkill table's TriggerCondition (1 to 8). Buff is only
    /// given by Buff itself, never by the table.
    /// </summary>
    public enum AbilityTrigger
    {
        Buff = 0,
        HitChance = 1,
        BeHitChance = 2,
        HitCount = 3,
        BeHitCount = 4,
        DeathChance = 5,
        KillChance = 6,
        TimeInterval = 7,
        BattleStartChance = 8
    }

    /// <summary>
    /// First field of a skill or buff effect entry ("target#value#effect#value"); 0 is none.
    /// </summary>
    public enum AbilityTarget
    {
        Attack = 1,
        Self = 2,
        RangeEnemy = 3,
        RangeAlly = 4,
        NearestEnemy = 5,
        FarthestEnemy = 6,
        MostAtkEnemy = 7,
        LeastHpEnemy = 8
    }

    /// <summary>
    /// Third field of a skill or buff effect entry; 0 is none.
    /// </summary>
    public enum AbilityEffect
    {
        RatioDamage = 1,
        FixedDamage = 2,
        AddBuff = 3,
        ChangeAtk = 4,
        ChangeDef = 5
    }

    /// <summary>
    /// ProtoArmy.TargetSelect; the protocol's default 0 is Free, no preference.
    /// </summary>
    public enum TargetRule
    {
        Free = 0,
        Front = 1,
        Charge = 2
    }

    /// <summary>
    /// ProtoArmy.Arm, the arms type of the tables (ArmsData.Type): infantry, tank, mecha, aircraft.
    /// Arm4 is the air arm.
    /// </summary>
    public enum Arm
    {
        Arm1 = 1,
        Arm2 = 2,
        Arm3 = 3,
        Arm4 = 4
    }

    /// <summary>
    /// ProtoArmy.AT (ArmsData.AttackType). Ranged armies fire projectiles.
    /// </summary>
    public enum AttackType
    {
        Melee = 1,
        Ranged = 2
    }

    /// <summary>
    /// Army states; their names are the state machine's state names.
    /// </summary>
    public enum ArmyState
    {
        Idle,
        Chase,
        Fight,
        Die
    }

    public enum TargetHint
    {
        Chase,
        Attack
    }

    public enum BattleSide
    {
        Red,
        Blue
    }

    public enum BattleState
    {
        None,
        Init,
        Started,
        Win,
        Lose,
        End
    }
}
