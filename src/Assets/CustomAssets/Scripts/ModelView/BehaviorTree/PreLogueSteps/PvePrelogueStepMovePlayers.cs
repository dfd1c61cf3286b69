/*
 * On start, gives every object in MovePlayers a move order. Each object's BehaviorTree gets
 * "IsMoveCmd" set to true and "Destionation" set to DestinationPostion. The task does not wait for
 * the moves to finish.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    /// <summary>
    /// 剧情中角色移动
    /// </summary>
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStepMovePlayers : Action
    {
        [SerializeField] public SharedVector3 DestinationPostion;
        [SerializeField] public SharedGameObjectList MovePlayers;

        public override void OnStart()
        {
            base.OnStart();

            foreach (var item in MovePlayers.Value)
            {
                var tree= item.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
                // Every item needs a BehaviorTree component, and the variable name "Destionation"
                // must match the receiving trees exactly.
                tree.SetVariableValue("IsMoveCmd", true);
                tree.SetVariableValue("Destionation", DestinationPostion.Value);
            }
            
        }
    }
}
