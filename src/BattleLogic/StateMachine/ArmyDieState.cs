using System.Collections.Generic;

namespace BattleLogic.StateMachine
{
    /// <summary>
    /// Final state: it lists no transferable states, so a dead army changes to no other state.
    /// </summary>
    public class ArmyDieState : ArmyStateBase
    {
        public ArmyDieState()
        {
            TransferableStates = new List<string>();
        }

        public override void Enter() { }

        public override void Update(float dt) { }

        public override void Exit() { }

        public override void OnStateEvent(Entities.ArmyEntity sender) { }
    }
}
