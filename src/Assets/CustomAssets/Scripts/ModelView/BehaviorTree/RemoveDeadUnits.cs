/*
 * Deactivates each object in the shared list whose Health component reports it is not alive, once
 * each time the task starts; living objects are left active.
 */
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class RemoveDeadUnits : BehaviorDesigner.Runtime.Tasks.Action
    {
        public BehaviorDesigner.Runtime.SharedGameObjectList DeadUnitsList;

        public override void OnStart()
        {
            base.OnStart();
            foreach (GameObject unit in DeadUnitsList.Value)
            {
                // Every listed object must carry a Health component, because the result of
                // GetComponent is used without a check.
                if (!unit.GetComponent<Health>().IsAlive())
                {
                    unit.SetActive(false);
                }
            }
        }
    }
}
