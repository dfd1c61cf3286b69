/*
 * Army behaviour states that switch among idle, chase and fight according to the owner's
 * TargetInfo hint, checked anew in each Update. Chase moves the army toward a steady target, and
 * Fight attacks it on a cooldown counted in milliseconds. Sub-state and parent-state moves go
 * through the owner's Fsm.
 */
namespace BattleLogic.StateMachine
{
    public abstract class ArmyStateBase : State<Entities.ArmyEntity>
    {
        protected override bool EnterSubState()
        {
            if (_subStateName == null) return false;
            // Passes this state's name as the parent so the sub-state can come back through
            // ExitToParentState.
            _owner.Fsm.ChangeState(_subStateName, Name);
            return true;
        }

        protected override bool ExitToParentState()
        {
            if (_parentStateName == null) return false;
            _owner.Fsm.ChangeState(_parentStateName);
            return true;
        }
    }

    public class ArmyIdleState : ArmyStateBase
    {
        public override void Enter() { }

        public override void Update(float dt)
        {
            if (_owner.TargetInfo == null) return;
            switch (_owner.TargetInfo.Hint)
            {
                case Model.TargetHint.Attack:
                    _owner.ChangeState(Model.ArmyState.Fight);
                    break;
                case Model.TargetHint.Chase:
                    _owner.ChangeState(Model.ArmyState.Chase);
                    break;
            }
        }

        public override void Exit() { }

        public override void OnStateEvent(Entities.ArmyEntity sender) { }
    }

    public class ArmyChaseState : ArmyStateBase
    {
        private Entities.ArmyEntity _curTarget;

        public override void Enter()
        {
            // Relies on TargetInfo being set; Idle switches here only after checking it is
            // non-null.
            _curTarget = _owner.TargetInfo.Target;
        }

        public override void Update(float dt)
        {
            if (_owner.TargetInfo == null)
            {
                _owner.ChangeState(Model.ArmyState.Idle);
            }
            else if (_owner.TargetInfo.Hint == Model.TargetHint.Attack)
            {
                _owner.ChangeState(Model.ArmyState.Fight);
            }
            else
            {
                // A new target costs the frame's movement: the change is announced, and moving
                // resumes on the next Update.
                if (_owner.TargetInfo.Target != _curTarget)
                {
                    _curTarget = _owner.TargetInfo.Target;
                    BattleHelper.Notify(_owner.OnChangeChaseTarget);
                }
                else
                {
                    _owner.SimpleMove(dt);
                }
            }
        }

        public override void Exit() { }

        public override void OnStateEvent(Entities.ArmyEntity sender) { }
    }

    public class ArmyFightState : ArmyStateBase
    {
        private int _cd;
        private Entities.ArmyEntity _curTarget;

        public override void Enter()
        {
            // Only melee attackers lower the target's ECount on entry; ranged attackers leave it
            // unchanged.
            if (!_owner.IsRanged) _owner.TargetInfo.Target.RtData.ECount--;
            _cd = 0;
            _curTarget = _owner.TargetInfo.Target;
        }

        public override void Update(float dt)
        {
            if (_owner.TargetInfo == null)
            {
                _owner.ChangeState(Model.ArmyState.Idle);
            }
            else if (_owner.TargetInfo.Hint == Model.TargetHint.Chase)
            {
                _owner.ChangeState(Model.ArmyState.Chase);
            }
            else
            {
                _Attack(dt);
            }
        }

        private void _Attack(float dt)
        {
            // The previous target is passed by ref before _curTarget is updated. _cd is reset to
            // Cd only when DoAttack reports success, so a failed attack is retried on the next
            // frame.
            if (_cd <= 0)
            {
                if (_curTarget != _owner.TargetInfo.Target)
                {
                    _owner.ChangeTargetInFight(ref _curTarget);
                    _curTarget = _owner.TargetInfo.Target;
                }
                if (_owner.DoAttack()) _cd = _owner.Data.Cd;
            }
            else
            {
                // dt is in seconds, so at dt = 0.016 each frame removes 16 ms; a Cd of 1000
                // reaches zero or below after 63 frames.
                _cd -= MathUtil.Mathf.FloorToInt(dt * 1000f);
            }
        }

        public override void Exit()
        {
            // Leaving the fight for any reason calls StopAttack.
            _owner.StopAttack();
        }

        public override void OnStateEvent(Entities.ArmyEntity sender)
        {
            
        }
    }
}
