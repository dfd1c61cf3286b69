/*
 * Prelogue step task with no members; only the inherited Action behaviour applies.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStep20 : Action
    {
       
    }
}
