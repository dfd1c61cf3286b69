using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class SetPlayerDestination : BehaviorDesigner.Runtime.Tasks.Action
    {
        [SerializeField]
        protected BehaviorDesigner.Runtime.SharedVector3 TargetPosition;
        private bool _completed;

        public override void OnStart()
        {
            base.OnStart();

            // Posts the move order, then waits for any SeekExtendTpc arrival.
            _completed = false;
            OrderManager.PostMoveAction(TargetPosition.Value);
            // The handler is added on every start and never removed; _completed is cleared
            // on each start so every run waits for an arrival.
            SeekExtendTpc.MoveEventComplete += OnMoveCompleted;
        }

        private void OnMoveCompleted()
        {
            _completed = true;
        }

        public override TaskStatus OnUpdate()
        {
            if (_completed)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }
    }
}
