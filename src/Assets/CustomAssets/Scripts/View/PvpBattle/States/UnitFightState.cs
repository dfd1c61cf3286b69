/*
 * Unit states that BattleUnit's state machine runs, each acting on the owning unit through _owner.
 * A shared base blocks transfers while _inTransition is set. Idle and Chase only stop or resume
 * the navigation agent. Fight turns the weapon on and keeps turning toward the target. Die plays
 * the death trigger and destroys the unit after a countdown.
 */
namespace Assets.CustomAssets.Scripts.View.PvpBattle.States
{
    using Entities;
    using BattleLogic.StateMachine;
    using UnityEngine;

    public abstract class UnitStateBase : State<BattleUnit>
    {
        private bool _inTransition;

        public override bool CanTransferTo(string stateName)
        {
            // The base State's transfer rules are checked first.
            if (!base.CanTransferTo(stateName))
            {
                return false;
            }

            return !_inTransition;
        }
    }

    public class UnitIdleState : UnitStateBase
    {
        public override void Enter()
        {
            _owner.StopMove();
        }

        public override void Update(float dt)
        {
        }

        public override void Exit()
        {
        }

        public override void OnStateEvent(BattleUnit sender)
        {
        }
    }

    public class UnitChaseState : UnitStateBase
    {
        public override void Enter()
        {
            _owner.StartMove();
        }

        public override void Update(float dt)
        {
        }

        public override void Exit()
        {
        }

        public override void OnStateEvent(BattleUnit sender)
        {
        }
    }

    public class UnitDieState : UnitStateBase
    {
        private float _timer = 1.5f;
        public override void Enter()
        {
            _owner.StopMove();
            _owner.Animator.SetTrigger("OnDie");
            // The timer is reset on every entry, so a reused state instance always counts down
            // from the full 1.5 seconds.
            _timer = 1.5f;
        }

        public override void Update(float dt)
        {
            // The check comes before the decrement, so with 0.5-second frames Cleanup runs on the
            // fourth update.
            if (_timer <= 0)
            {
                _owner.Cleanup();
                return;
            }

            _timer -= dt;
        }

        public override void Exit()
        {
        }

        public override void OnStateEvent(BattleUnit sender)
        {
        }
    }

    public class UnitFightState : UnitStateBase
    {
        public override void Enter()
        {
            _owner.StopMove();
            // The launcher fires only once AimToTarget has turned the unit within 5 degrees of its
            // target.
            _owner.ActivateWeapon(true);
        }

        public override void Update(float dt)
        {
            _owner.AimToTarget();
        }

        public override void Exit()
        {
            _owner.ActivateWeapon(false);
        }

        public override void OnStateEvent(BattleUnit sender)
        {
        }
    }
}
