/*
 * Base for ability triggers: Check(caller, tfp) decides whether an ability fires at a given frame
 * position. Generate maps an AbilityTrigger to a subclass and sets Type and Value; any type not in
 * the switch gives null, which Ability.Init would store as its trigger.
 */
using BattleLogic.Abilities.Components.Triggers;
using BattleLogic.Entities;
using BattleLogic.Model;

namespace BattleLogic.Abilities.Components
{
    public abstract class Trigger
    {
        public AbilityTrigger Type { get; protected set; }
        /// <summary>
        /// Set only by Generate. The chance triggers shown read it as a percentage and the count
        /// trigger as a threshold.
        /// </summary>
        protected int Value;

        public abstract bool Check(ArmyEntity caller, TriggerFramePosition tfp);

        protected Trigger()
        {

        }

        /// <summary>
        /// A new instance is created on every call, so per-instance state such as counters and
        /// one-shot flags belongs to a single ability.
        /// </summary>
        public static Trigger Generate(AbilityTrigger type, int value)
        {
            Trigger trigger = null;
            switch (type)
            {
                case AbilityTrigger.Buff:
                    trigger = new BuffTrigger();
                    break;
                case AbilityTrigger.HitChance:
                    trigger = new HitChanceTrigger();
                    break;
                case AbilityTrigger.BeHitChance:
                    trigger = new BeHitChanceTrigger();
                    break;
                case AbilityTrigger.HitCount:
                    trigger = new HitCountTrigger();
                    break;
                case AbilityTrigger.BeHitCount:
                    trigger = new BeHitCountTrigger();
                    break;
                case AbilityTrigger.DeathChance:
                    trigger = new DeathChanceTrigger();
                    break;
                case AbilityTrigger.KillChance:
                    trigger = new KillChanceTrigger();
                    break;
                case AbilityTrigger.TimeInterval:
                    trigger = new TimeIntervalTrigger();
                    break;
                case AbilityTrigger.BattleStartChance:
                    trigger = new BattleStartChanceTrigger();
                    break;
            }
            if (trigger != null)
            {
                trigger.Type = type;
                trigger.Value = value;
            }
            return trigger;
        }
    }
}
