/*
 * On start, raises the static MonsterAction event with this GameObject, the ActionType code and
 * the aim target's transform, or null when there is none. Listeners play the actual behaviour, and
 * this task does not wait for it.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    /// <summary>
    /// 怪物行为演出
    /// </summary>
    [TaskCategory("Customization")]
    public class MonsterCommonAction : Action
    {
        //0:Idle,1:Move,2:Attack,3:Die
        [Tooltip("0:Idle,1:Move,2:Attack,3:Die")]
        public SharedInt ActionType;
        public SharedGameObject AimTargetGameObject;

        /// <summary>
        /// Static, so one event is shared by every instance; listeners tell monsters apart by the
        /// GameObject argument.
        /// </summary>
        public static System.Action<GameObject,int,Transform> MonsterAction;

        public override void OnStart()
        {
            base.OnStart();
            if (AimTargetGameObject.Value!=null)
            {
                Utility.SafePostEvent(MonsterAction, this.gameObject, ActionType.Value, AimTargetGameObject.Value.transform);
            }
            else
            {
                // A typed null is passed so listeners are still called when no aim target is set.
                Utility.SafePostEvent(MonsterAction, this.gameObject, ActionType.Value, (Transform)null);
            }
        }
    }
}
