/*
 * Base for battlefield objects, holding the battle context, position, facing and action hooks that
 * ArmyEntity raises through BattleHelper.Notify. DistanceSqr skips the square root, which is
 * enough for comparing distances.
 */
using System;
using BattleLogic.Model;
using BattleLogic.MathUtil;

namespace BattleLogic.Entities
{
    public abstract class Entity
    {
        public BattleContext Context;
        
        public Vector3 Position { get; set; }
        public Vector3 Forward { get; set; }
        
        public Action<ArmyState> OnChangeState;
        /// <summary>
        /// Receives the number of units lost and the army id.
        /// </summary>
        public Action<int, long> OnTakeDamage;
        public Action OnEnterBattle;
        public Action OnRelease;
        public Action OnChangeChaseTarget;
        public Action OnChangeAttackTarget;

        public float DistanceSqr(Entity other)
        {
            return (other.Position - Position).sqrMagnitude;
        }
    }
    
}
