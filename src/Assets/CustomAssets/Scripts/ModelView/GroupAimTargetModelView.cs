/*
 * Groups units by the "Radius" variable of their behavior tree, one list per distinct radius.
 * Callers add units through AddOneUnit. Any unit's death, announced through Unit.UnitDeathAction,
 * removes that unit from the first list that holds it. This object's own OnDeath event clears all
 * groups.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using BehaviorDesigner.Runtime;
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView
{
    public class GroupAimTargetModelView : MonoBehaviour
    {
        /// <summary>
        /// radius && unit[]
        /// </summary>
        public Dictionary<float,List<Unit>> UnitsList { get; private set; }

        protected void Awake()
        {
            // Created in Awake, so AddOneUnit must not be called before this component wakes.
            UnitsList = new Dictionary<float, List<Unit>>();   
        }

        protected void OnEnable()
        {
            EventHandler.RegisterEvent(gameObject, "OnDeath", OnDeath);
            Unit.UnitDeathAction += OnUnitDeathAction;
        }

        protected void OnDisable()
        {
            EventHandler.UnregisterEvent(gameObject, "OnDeath", OnDeath);
            Unit.UnitDeathAction -= OnUnitDeathAction;
        }

        protected virtual void OnDeath()
        {
            UnitsList.Clear();
        }

        public void AddOneUnit(Unit unit)
        {
            // The unit needs a BehaviorTree with a variable named Radius whose value is a boxed
            // float; otherwise this throws.
            var bt = unit.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
            var radius = (float) bt.GetVariable("Radius").GetValue();
            // Float keys group units only when their radii are exactly equal; for example, 2.0 and
            // 2.0001 form two separate lists.
            if (UnitsList.ContainsKey(radius))
            {
                var unitList = UnitsList[radius];
                unitList.Add(unit);
            }
            else
            {
                var unitList = new List<Unit>();
                unitList.Add(unit);
                UnitsList.Add(radius, unitList);
            }
        }

        protected void OnUnitDeathAction(Unit unit)
        {
            // Only the first match is removed before returning, so a unit that was added twice
            // keeps its other entry. Emptied lists stay in the dictionary.
            foreach (var list in UnitsList)
            {
                for (var i = 0; i < list.Value.Count; i++)
                {
                    if (list.Value[i] == unit)
                    {
                        list.Value.RemoveAt(i);
                        return;
                    }
                }
            }
        }
    }
}
