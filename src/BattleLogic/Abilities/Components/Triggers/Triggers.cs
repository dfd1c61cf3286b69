/*
 * Concrete triggers, each tied to a frame position: the battle-start trigger on FrameStart, the
 * be-hit and death triggers on FrameEnd, and the buff trigger on FrameBuff. Chance triggers pass
 * when Value is at least a roll in [0, 100) from the caller's RanGen. The count trigger keeps a
 * running total on its own instance.
 */
using BattleLogic.Entities;
using BattleLogic.Model;

namespace BattleLogic.Abilities.Components.Triggers
{
    public class BattleStartChanceTrigger : Trigger
    {
        /// <summary>
        /// A one-shot flag per instance. It is cleared on the first FrameStart check whether or not
        /// the roll succeeds, so a failed roll is never retried.
        /// </summary>
        private bool _battleStart = true;

        public BattleStartChanceTrigger()
        {

        }

        public override bool Check(ArmyEntity caller, TriggerFramePosition tfp)
        {
            if (tfp != TriggerFramePosition.FrameStart)
                return false;

            if (!_battleStart)
            {
                return false;
            }
            _battleStart = false;

            // Value 30 passes on rolls up to 30, about 30% of the time; Value 100 or more always
            // passes.
            bool result = Value >= caller.Context.RanGen.NextDouble() * 100.0f;
            if (result)
            {
                return true;
            }
            return false;
        }
    }

    public class BeHitChanceTrigger : Trigger
    {
        public BeHitChanceTrigger()
        {

        }

        public override bool Check(ArmyEntity caller, TriggerFramePosition tfp)
        {
            if ((tfp != TriggerFramePosition.FrameEnd) || (caller.FrameState.BeHitFrom.Count == 0))
                return false;

            int hitFromCount = caller.FrameState.BeHitFrom.Count;
            // Rolls once per hitter this frame and stops at the first success. At 50% per roll,
            // two hitters fire with 1 − 0.5² = 75% chance.
            while (hitFromCount-- > 0)
            {
                bool result = Value >= caller.Context.RanGen.NextDouble() * 100.0f;
                if (result)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class BeHitCountTrigger : Trigger
    {
        private int BeHitCount = 0;

        public BeHitCountTrigger()
        {

        }

        public override bool Check(ArmyEntity caller, TriggerFramePosition tfp)
        {
            if ((tfp != TriggerFramePosition.FrameEnd) || (caller.FrameState.BeHitFrom.Count == 0))
                return false;

            // The count builds up across frames and is reset to 0 when the trigger fires, dropping
            // any surplus: with Value 5, hits of 3 then 4 reach 7, fire, and restart at 0.
            BeHitCount += caller.FrameState.BeHitFrom.Count;
            if (BeHitCount >= Value)
            {
                BeHitCount = 0;
                return true;
            }

            return false;
        }
    }

    public class BuffTrigger : Trigger
    {
        public BuffTrigger()
        {

        }

        public override bool Check(ArmyEntity caller, TriggerFramePosition tfp)
        {
            // Passes on every FrameBuff; Buff itself limits how often its effects actually run.
            return tfp == TriggerFramePosition.FrameBuff;
        }
    }

    public class DeathChanceTrigger : Trigger
    {
        public DeathChanceTrigger()
        {

        }

        public override bool Check(ArmyEntity caller, TriggerFramePosition tfp)
        {
            // Rolls only at FrameEnd, and only on a frame where FrameState marks the caller as
            // dead.
            if ((tfp != TriggerFramePosition.FrameEnd) || !caller.FrameState.IsDead)
                return false;

            double deadPick = caller.Context.RanGen.NextDouble() * 100.0f;
            return (Value >= deadPick);
        }
    }
}
