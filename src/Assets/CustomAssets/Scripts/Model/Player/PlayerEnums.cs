namespace Assets.CustomAssets.Scripts.Model.Player
{
    /// <summary>
    /// Item table "Label" column (bag tabs).
    /// </summary>
    public enum ItemType
    {
        ItemProp = 1, Equipment = 2, Preciousstuff = 3, Task = 4
    }

    /// <summary>
    /// Item table "Function" column.
    /// </summary>
    public enum ItemFunction
    {
        Dispensable = 1
    }

    /// <summary>
    /// ConditionType table "Type" column.
    /// </summary>
    public enum TargetInfoType
    {
        CompleteMission = 1, AlliesSurvival = 2, MissionTime = 3, ProtectUnit = 4, KillUnit = 5
    }
}
