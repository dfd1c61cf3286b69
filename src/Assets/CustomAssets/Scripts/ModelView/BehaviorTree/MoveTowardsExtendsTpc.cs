/*
 * Moves this object toward a target point each update, based on MoveTowards. The point is the
 * target object's position, or targetPosition when there is no target object. Its height is
 * rebased onto InitUavPos by how much the target has risen or fallen since InitAimTargetPos.
 * XOffset and ZOffset are then added. The object steps toward the point at speed and optionally
 * turns toward it. The task returns Success once it is within arriveDistance.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;
using Object = UnityEngine.Object;
namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    /// <summary>
    /// 让飞机跟随目标移动。
    /// </summary>
    [TaskCategory("Customization")]
    public class MoveTowardsExtendsTpc:MoveTowards
    {
        public SharedVector3 InitUavPos;
        public SharedVector3 InitAimTargetPos;
        public SharedFloat XOffset;
        public SharedFloat ZOffset;
        
        public override TaskStatus OnUpdate()
        {
            //怪物不一定是玩家的子物体所以不需要乘法
            Vector3 realTarget=Target();
            if (Math.Abs(realTarget.y-InitAimTargetPos.Value.y)>0)
            {
                // For example, with a UAV start height of 10, a target start height of 0 and a
                // current target height of 2, the UAV aims for 12.
                realTarget.y =InitUavPos.Value.y  + (realTarget.y - InitAimTargetPos.Value.y);
            }
            else
            {
                realTarget.y =InitUavPos.Value.y;
            }
            // The offsets are in world axes and do not rotate with the target.
            realTarget.x = realTarget.x + XOffset.Value;
            realTarget.z = realTarget.z + ZOffset.Value;
            // The arrival test uses the full 3D distance to the adjusted point.
            if (Vector3.Magnitude(transform.position - realTarget) < arriveDistance.Value)
            {
                return TaskStatus.Success;
            }

            // Vector3.MoveTowards never overshoots, and each step is at most speed × deltaTime.
            transform.position = Vector3.MoveTowards(transform.position, realTarget, speed.Value * Time.deltaTime);
            if (lookAtTarget.Value)
            {
                // Rotation is skipped within 0.1 units because LookRotation needs a non-zero
                // direction.
                if ((realTarget - transform.position).sqrMagnitude > 0.01f)
                {
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(realTarget - transform.position), maxLookAtRotationDelta.Value);
                }

            }

            return TaskStatus.Running;
        }

        /// <summary>
        /// The target object takes priority over targetPosition whenever it is assigned.
        /// </summary>
        private Vector3 Target()
        {
            //没有目标物体时使用targetPosition的值
            if (this.target == null || this.target.Value == null)
            {
                return this.targetPosition.Value;
            }

            return this.target.Value.transform.position;
        }
        
    }
}
