namespace Assets.CustomAssets.Scripts.View.PvpBattle.Entities
{
    /// <summary>
    /// The states of a BattleUnit's state machine, registered by name; they follow the army's
    /// ArmyState.
    /// </summary>
    public enum BattleUnitState
    {
        Idle,
        Chase,
        Fight,
        Die,
    }
}
