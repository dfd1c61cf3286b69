/*
 * Picks the nearest living object with a given tag as a unit's aim target. Distances are measured
 * from TargetGameObject, or from the task's own object when that is empty. Only tagged objects
 * whose parent chain holds a live CharacterHealth count. On a hit, the object and its parent go
 * into shared variables, this unit is added to the object's GroupAimTargetModelView if it has one,
 * and the task succeeds. With no tag or no living candidate, it fails.
 */
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class UpdateAimTarget : BehaviorDesigner.Runtime.Tasks.Action
    {
        public BehaviorDesigner.Runtime.SharedGameObject TargetGameObject;
        public BehaviorDesigner.Runtime.SharedString AimTargetTag;
        public BehaviorDesigner.Runtime.SharedGameObject AimTarget;
        public BehaviorDesigner.Runtime.SharedGameObject AimUnitGameObject;

        private GameObject prevTarget;

        public override TaskStatus OnUpdate()
        {
            GameObject unitGameObject = GetDefaultGameObject(TargetGameObject.Value);
            if (unitGameObject != prevTarget)
            {
                prevTarget = unitGameObject;
            }

            if (AimTargetTag == null || string.IsNullOrEmpty(AimTargetTag.Value))
            {
                return TaskStatus.Failure;
            }

            var position = unitGameObject.transform.position;
            GameObject[] p_GameObjects = GameObject.FindGameObjectsWithTag(AimTargetTag.Value);
            GameObject p_Closest = null;
            // Starting at infinity means the first living candidate is always taken.
            float p_cloestDis=float.PositiveInfinity;
            for (int i = 0; i < p_GameObjects.Length; i++)
            {
                float distance = Vector3.Distance(position, p_GameObjects[i].transform.position);
                var go = p_GameObjects[i];
                // Distance is checked before liveness, so a dead object closer than the current
                // best is skipped without changing it; on equal distances the earlier object is
                // kept.
                if (distance < p_cloestDis)
                {
                    if(go!=null&&go.GetComponentInParent<CharacterHealth>()!=null&&go.GetComponentInParent<CharacterHealth>().IsAlive()){
                        p_cloestDis = distance;
                        p_Closest = p_GameObjects[i];
                    }
                }
            }

            if (p_Closest != null)
            {
                AimTarget.Value = p_Closest;
                // Uses the parent of the chosen object, or the object itself when it is a root.
                AimUnitGameObject.Value = p_Closest.transform.parent != null ? p_Closest.transform.parent.gameObject : p_Closest;
                GroupAimTargetModelView targetModelView = p_Closest.GetComponent<GroupAimTargetModelView>();
                if (targetModelView != null)
                {
                    // This GetComponent reads the task's own object, not TargetGameObject.
                    var unit = GetComponent<Assets.CustomAssets.Scripts.ModelView.PVEModelView.Unit>();
                    if (unit != null)
                        targetModelView.AddOneUnit(unit);
                }
                
                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }

        public override void OnReset()
        {
            TargetGameObject = null;
            AimTargetTag = null;
            AimTarget = null;
            prevTarget = null;
        }
    }
}
