/*
 * Fires at frame start once at least Value time has passed since it last fired. It reads the
 * battle clock, which BattleManager.Update advances before the FrameStart skill pass.
 */
using UnityEngine;

namespace BattleLogic.Abilities.Components.Triggers
{
    public class TimeIntervalTrigger : Trigger
    {
        /// <summary>
        /// Starts at 0, so the first fire comes once Timestamp reaches Value. With Value 2, a fire
        /// at 2.04 makes the next one wait until 4.04 or later.
        /// </summary>
        private float LastTrigger;

        public override bool Check(Entities.ArmyEntity caller, Model.TriggerFramePosition tfp)
        {
            if (tfp != Model.TriggerFramePosition.FrameStart)
                return false;
            if (caller.Context.Service.BattleManager.Timestamp - LastTrigger >= Value)
            {
                LastTrigger = caller.Context.Service.BattleManager.Timestamp;
                return true;
            }
            return false;
        }
    }
}
