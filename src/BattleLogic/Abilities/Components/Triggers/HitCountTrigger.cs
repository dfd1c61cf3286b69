/*
 * Fires on every Value-th frame-end check that finds a hit target. Each trigger instance keeps its
 * own count.
 */
namespace BattleLogic.Abilities.Components.Triggers
{
    public class HitCountTrigger : Trigger
    {
        private int _hitCount;

        public override bool Check(Entities.ArmyEntity caller, Model.TriggerFramePosition tfp)
        {
            if (tfp != Model.TriggerFramePosition.FrameEnd || caller.FrameState.HitTarget == null)
                return false;
            // With Value 3 it fires on the third, sixth and ninth counted hit. Value 1 or less
            // fires on every hit.
            if (++_hitCount >= Value)
            {
                _hitCount = 0;
                return true;
            }
            return false;
        }
    }
}
