/*
 * Base for ability effects. Generate maps an AbilityEffect to a subclass and stores Type and
 * Value; unmapped types give null. Apply either runs DoApply on each target at once or, when the
 * subclass asks for delay, queues this effect with its source on each target's FrameState.
 */
using System.Collections.Generic;
using BattleLogic.Abilities.Components.Effects;
using BattleLogic.Entities;
using BattleLogic.Model;

namespace BattleLogic.Abilities.Components
{
    public abstract class Effect
    {
        public AbilityEffect Type { get; protected set; }
        /// <summary>
        /// Set only by Generate; each subclass decides its meaning: a percentage for the ratio and
        /// stat effects, a flat amount for fixed damage, and the first argument to AddBuff for
        /// AddBuffEffect.
        /// </summary>
        protected int Value;
        public abstract void DoApply(ArmyEntity target, ArmyEntity from);
        protected abstract bool IsDelayApply();

        protected Effect()
        {

        }

        public void Apply(List<ArmyEntity> targetList, ArmyEntity from)
        {
            if (IsDelayApply())
            {
                DelayApply(targetList, from);
            }
            else
            {
                InstantApply(targetList, from);
            }
        }

        private void InstantApply(List<ArmyEntity> targetList, ArmyEntity from)
        {
            foreach (ArmyEntity targetArmy in targetList)
            {
                DoApply(targetArmy, from);
            }
        }

        private void DelayApply(List<ArmyEntity> targetList, ArmyEntity from)
        {
            foreach (ArmyEntity targetArmy in targetList)
            {
                // The same Effect instance is queued on every target, paired with the source army,
                // instead of being copied per target.
                targetArmy.FrameState.AddDelayEffect(this, from);
            }
        }

        public static Effect Generate(AbilityEffect type, int value)
        {
            Effect effect = null;
            switch (type)
            {
                case AbilityEffect.RatioDamage:
                    effect = new RatioDamageEffect();
                    break;
                case AbilityEffect.FixedDamage:
                    effect = new FixedDamageEffect();
                    break;
                case AbilityEffect.AddBuff:
                    effect = new AddBuffEffect();
                    break;
                case AbilityEffect.ChangeAtk:
                    effect = new ChangeAtkEffect();
                    break;
                case AbilityEffect.ChangeDef:
                    effect = new ChangeDefEffect();
                    break;
            }
            // Callers get null for any type not in the switch and must handle it.
            if (effect != null)
            {
                effect.Type = type;
                effect.Value = value;
            }
            return effect;
        }
    }
}
