/*
 * Behaviour tree task that, on start, posts the shared ActionType code through
 * UavController.UavAction. It passes the aim target's transform, or null when no aim target game
 * object is set.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [BehaviorDesigner.Runtime.Tasks.TaskCategory("Customization")]
    public class UavAction : BehaviorDesigner.Runtime.Tasks.Action
    {
        [BehaviorDesigner.Runtime.Tasks.Tooltip("0:Idle,1:Move,2:Attack,3:Die")]
        public BehaviorDesigner.Runtime.SharedInt ActionType;

        public BehaviorDesigner.Runtime.SharedGameObject AimTargetGameObject;

        public override void OnStart()
        {
            base.OnStart();
            // The check avoids reading transform from a missing object, so a missing target
            // becomes a null argument.
            if (AimTargetGameObject.Value != null)
            {
                ModelView.UAV.UavController.UavAction.SafePostEvent(ActionType.Value, AimTargetGameObject.Value.transform);
            }
            else
            {
                ModelView.UAV.UavController.UavAction.SafePostEvent(ActionType.Value, null);
            }
        }
    }
}
