/*
 * Fires at frame end, after this army hit something, with a chance of Value percent. The roll
 * comes from the battle's seeded generator.
 */
namespace BattleLogic.Abilities.Components.Triggers
{
    public class HitChanceTrigger : Trigger
    {
        public override bool Check(Entities.ArmyEntity caller, Model.TriggerFramePosition tfp)
        {
            if (tfp != Model.TriggerFramePosition.FrameEnd || caller.FrameState.HitTarget == null)
                return false;
            // The roll lies in [0, 100). Value 25 passes about one roll in four, and Value 100 or
            // more always passes.
            var uniformValue = caller.Context.RanGen.NextDouble() * 100;
            return Value >= uniformValue;
        }
    }
}
