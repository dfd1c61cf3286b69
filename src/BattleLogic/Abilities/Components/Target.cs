/*
 * Base for ability target selectors: Get(caller) returns the armies an effect should act on.
 * Generate maps an AbilityTarget to a subclass and stores Type and Value; types not in the switch
 * give null, so callers must handle a missing selector.
 */
using System.Collections.Generic;
using BattleLogic.Abilities.Components.Targets;
using BattleLogic.Entities;
using BattleLogic.Model;

namespace BattleLogic.Abilities.Components
{
    public abstract class Target
    {
        public AbilityTarget Type { get; protected set; }
        /// <summary>
        /// Set only by Generate. The range selectors use it as a radius and compare squared
        /// distance with Value²; the other selectors shown ignore it.
        /// </summary>
        protected int Value;
        public abstract List<ArmyEntity> Get(ArmyEntity caller);

        protected Target()
        {

        }

        public static Target Generate(AbilityTarget type, int value)
        {
            Target target = null;
            switch (type)
            {
                case AbilityTarget.Attack:
                    target = new AttackTarget();
                    break;
                case AbilityTarget.Self:
                    target = new SelfTarget();
                    break;
                case AbilityTarget.RangeEnemy:
                    target = new RangeEnemyTarget();
                    break;
                case AbilityTarget.RangeAlly:
                    target = new RangeAlleyTarget();
                    break;
                case AbilityTarget.NearestEnemy:
                    target = new NearestEenemyTarget();
                    break;
                case AbilityTarget.FarthestEnemy:
                    target = new FarthestEnemyTarget();
                    break;
                case AbilityTarget.MostAtkEnemy:
                    target = new MostAtkEnemyTarget();
                    break;
                case AbilityTarget.LeastHpEnemy:
                    target = new LeastHpEnemyTarget();
                    break;
            }
            if (target != null)
            {
                target.Type = type;
                target.Value = value;
            }
            return target;
        }
    }
}
