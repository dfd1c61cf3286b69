/*
 * Writes an integer into a public field of a Unit component, with the field chosen by name at run
 * time through reflection. The Unit comes from Obj, or from the task's own object when Obj is
 * empty. The task succeeds only when a Unit, a non-empty key and a matching public instance field
 * are all found, and fails otherwise.
 */
using System;
using System.Reflection;
using Assets.CustomAssets.Scripts.ModelView.Enemy;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class SetUnitIntValue : BehaviorDesigner.Runtime.Tasks.Action
    {
        [SerializeField]
        protected BehaviorDesigner.Runtime.SharedGameObject Obj;
        [SerializeField]
        protected BehaviorDesigner.Runtime.SharedString ObjKey;
        [SerializeField]
        protected BehaviorDesigner.Runtime.SharedInt ObjValue;

        public override TaskStatus OnUpdate()
        {
            base.OnUpdate();
            Unit unit = null;
            if (Obj.Value != null)
            {
                unit = Obj.Value.GetComponent<Unit>();
            }
            else
            {
                unit = GetComponent<Unit>();
            }
            if (unit != null && !string.IsNullOrEmpty(ObjKey.Value))
            {
                // GetField with only a name finds public fields only, never properties.
                var field = unit.GetType().GetField(ObjKey.Value);
                if (field != null)
                {
                    field.SetValue(unit, ObjValue.Value);
                    return TaskStatus.Success;
                }
            }
            return TaskStatus.Failure;
        }
    }
}
