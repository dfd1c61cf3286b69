/*
 * Turns player orders posted through OrderManager's static events into shared flags and values
 * that the tree reads. On awake it subscribes to the order events and this object's OnDeath event,
 * and it unsubscribes on disable or when the behavior completes. Move orders set the destination.
 * Attack orders set the aim target and mark a living enemy as aimed. Both skill orders raise the
 * grenade flag, and skill start and end set and clear the roll flag. Death clears the attack
 * target.
 */
using Assets.CustomAssets.Scripts.ModelView.Enemy;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class UpdateOrder : BehaviorDesigner.Runtime.Tasks.Conditional
    {
        public BehaviorDesigner.Runtime.SharedBool IsMoveCmd;
        public BehaviorDesigner.Runtime.SharedVector3 Destionation;
        public BehaviorDesigner.Runtime.SharedGameObject AimTarget;
        public BehaviorDesigner.Runtime.SharedBool IsAttackCmd;

        public BehaviorDesigner.Runtime.SharedGameObject GrenadeTarget;
        public BehaviorDesigner.Runtime.SharedBool IsGrenardThrowCmd;
        public BehaviorDesigner.Runtime.SharedBool IsRollCmd;

        public BehaviorDesigner.Runtime.SharedBool IsBreakDoor;

        public override void OnAwake()
        {
            base.OnAwake();
            // The destination is the unit's own spot until a move order arrives.
            Destionation.Value = transform.position;
            EventHandler.RegisterEvent(gameObject, "OnDeath", OnDeath);
            OrderManager.MoveEvent += OnMoveEvent;
            OrderManager.AttackEvent += OnAttackEvent;
            OrderManager.PositionSkillEvent += OnPositionSkillEvent;
            OrderManager.UnitSkillEvent += OnUnitSkillEvent;
            OrderManager.SkillEvent += OnSkillEvent;
            OrderManager.SkillEndEvent += OnSkillEndEvent;
        }

        private void OnDeath()
        {
            OnReset();
        }

        protected void OnDisable()
        {
            EventHandler.UnregisterEvent(gameObject, "OnDeath", OnDeath);
            OrderManager.MoveEvent -= OnMoveEvent;
            OrderManager.AttackEvent -= OnAttackEvent;
            OrderManager.PositionSkillEvent -= OnPositionSkillEvent;
            OrderManager.UnitSkillEvent -= OnUnitSkillEvent;
            OrderManager.SkillEvent -= OnSkillEvent;
            OrderManager.SkillEndEvent -= OnSkillEndEvent;
        }

        public override void OnBehaviorComplete()
        {
            // Unsubscribing here as well as on disable stops a finished tree from receiving
            // orders.
            OnDisable();
        }

        private void OnMoveEvent(Vector3 desPosition)
        {
            IsMoveCmd.Value = true;
            Destionation.Value = desPosition;
        }

        private void OnAttackEvent(GameObject attackTarget)
        {
            AimTarget.Value = attackTarget;
            IsAttackCmd.Value = true;
            var monster = attackTarget.GetComponentInParent<EnemyModelView>();
            // Only targets under an EnemyModelView whose parent Health is alive get the aimed
            // mark; the target and the attack flag are stored either way.
            if (monster != null && attackTarget.GetComponentInParent<Health>().IsAlive())
            {
                monster.SetAimed(true);
            }
        }

        /// <summary>
        /// The skill and the position are not stored; only the flag is raised.
        /// </summary>
        private void OnPositionSkillEvent(Skill skill, Vector3 desPosition)
        {
            IsGrenardThrowCmd.Value = true;
        }

        private void OnUnitSkillEvent(Skill skill, GameObject grenadeTarget)
        {
            GrenadeTarget.Value = grenadeTarget;
            IsGrenardThrowCmd.Value = true;
        }

        private void OnSkillEvent(Skill skill)
        {
            IsRollCmd.Value = true;
        }

        private void OnSkillEndEvent(Skill skill)
        {
            IsRollCmd.Value = false;
        }

        public override void OnReset()
        {
            AimTarget.Value = null;
            IsAttackCmd.Value = false;
        }
    }
}
