/*
 * Works like the hit-chance roll, but only when the army hit last this frame is already marked
 * dead by the damage collected so far.
 */
namespace BattleLogic.Abilities.Components.Triggers
{
    public class KillChanceTrigger : Trigger
    {
        public override bool Check(Entities.ArmyEntity caller, Model.TriggerFramePosition tfp)
        {
            // Only HitTarget is checked, and a later hit replaces it, so killing an earlier target
            // in the same frame is not seen.
            if (tfp != Model.TriggerFramePosition.FrameEnd || caller.FrameState.HitTarget == null || !caller.FrameState.HitTarget.FrameState.IsDead)
                return false;
            var uniformValue = caller.Context.RanGen.NextDouble() * 100;
            return Value >= uniformValue;
        }
    }
}
