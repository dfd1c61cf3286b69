/*
 * Base for abilities: one Trigger plus an ordered list of target/effect pairs, built from data by
 * the factories in Init. TryToTrigger checks the trigger for a frame position, then for each pair
 * resolves targets from the owner and applies the effect to them. Subclasses must call Init before
 * TryToTrigger is used.
 */
using System.Collections.Generic;
using BattleLogic.Abilities.Components;
using BattleLogic.Abilities.Components.Effects;
using BattleLogic.Abilities.Components.Targets;
using BattleLogic.Abilities.Components.Triggers;
using BattleLogic.Entities;
using BattleLogic.Model;

namespace BattleLogic.Abilities
{
    public abstract class Ability
     {
        protected ArmyEntity Owner;
        private Trigger Trigger;
        private List<KeyValuePair<Target, Effect>> TargetEffectList;

        protected Ability()
        {

        }

        protected void Init(ArmyEntity owner, AbilityTrigger trigger, int triggerValue, List<TargetEffectData> dataList)
        {
            Owner = owner;
            Trigger = Trigger.Generate(trigger, triggerValue);
            TargetEffectList = new List<KeyValuePair<Target, Effect>>();
            foreach (TargetEffectData data in dataList)
            {
                Target target = Target.Generate(data.Target, data.TargetValue);
                Effect effect = Effect.Generate(data.Effect, data.EffectValue);
                TargetEffectList.Add(new KeyValuePair<Target, Effect>(target, effect));
            }
        }

        public virtual bool TryToTrigger(TriggerFramePosition tfp)
        {
            if (!Trigger.Check(Owner, tfp))
            {
                return false;
            }

            // Counts targets across all pairs; a pair whose target list is empty skips its effect.
            int triggered = 0;
            foreach (var pair in TargetEffectList)
            {
                var target = pair.Key;
                var effect = pair.Value;
                var targetList = target.Get(Owner);
                if (targetList.Count > 0)
                {
                    triggered += targetList.Count;
                    effect.Apply(targetList, Owner);
                }
            }

            // True only if at least one effect reached a target, so a trigger that passes with no
            // targets still reports false; Buff relies on this before it records its fire time.
            if (triggered > 0)
            {
                return true;
            }
            return false;
        }
    }   
}
