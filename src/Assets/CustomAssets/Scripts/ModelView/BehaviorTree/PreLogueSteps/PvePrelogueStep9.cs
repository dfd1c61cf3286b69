/*
 * Sends one command to every UAV's BehaviorTree on start, chosen by OderType. 0 sets UavAppear, 1
 * sets UavMove and 2 sets UavAttack. Each command also sets IsMoving: true for appear and move,
 * false for attack. OnUpdate returns Running while any UAV tree still reports IsMoving as true, so
 * the step waits for those trees to clear the flag. Any other OderType sends nothing and leaves
 * IsMoving as it was.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    /// <summary>
    /// 关卡开始播放指定的划屏命令，
    /// 外部请给属性设置正确，UAV都应该是不可见状态
    /// </summary>
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStep9 : Action
    {
        public SharedGameObjectList Uavs;/*触发对象*/
        public SharedInt OderType;
        /// <summary>
        /// Set at the end of OnStart and not cleared anywhere here, so it only matters before the
        /// first start finishes.
        /// </summary>
        bool _hasInited= false;
        public override void OnStart()
        {
            base.OnStart();

            for (int i = 0; i < Uavs.Value.Count; i++)
            {
                var uav = Uavs.Value[i].GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
                if (uav!= null)
                {
                    switch (OderType.Value)
                    {
                        case 0:
                            uav.SetVariableValue("UavAppear",true);
                            uav.SetVariableValue("IsMoving", true);
                            break;
                        case 1:
                            uav.SetVariableValue("UavMove",true);
                            uav.SetVariableValue("IsMoving", true);
                            break;
                        case 2:
                            uav.SetVariableValue("UavAttack",true);
                            // An attack command clears IsMoving, so this step can succeed on its
                            // next update unless a UAV tree sets the flag again.
                            uav.SetVariableValue("IsMoving", false);
                            break;
                    }
                    
                }
            }
            _hasInited = true;
        }

        public override TaskStatus OnUpdate()
        {
            if (!_hasInited)
            {
                return TaskStatus.Running;
            }

            base.OnUpdate();
            for (int i = 0; i < Uavs.Value.Count; i++)
            {
                var tree = Uavs.Value[i].GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
                if (tree!= null)
                {
                    // A missing variable gives null and is skipped; a variable of another type
                    // would fail this cast.
                    var isMoving = (SharedBool) tree.GetVariable("IsMoving");
                    if(isMoving!=null && isMoving.Value) return TaskStatus.Running;                      
                }
            }
            
            return TaskStatus.Success;
        }
    }
}
