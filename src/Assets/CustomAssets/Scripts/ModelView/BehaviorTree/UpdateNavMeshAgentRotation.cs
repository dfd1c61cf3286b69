/*
 * Sets whether the object's NavMeshAgent turns the object, copying NavMeshAgentRotation into
 * updateRotation each time the task starts; the agent is looked up once on awake.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class UpdateNavMeshAgentRotation : BehaviorDesigner.Runtime.Tasks.Action
    {
        public BehaviorDesigner.Runtime.SharedBool NavMeshAgentRotation;

        protected NavMeshAgent MNavMeshAgent;

        public override void OnAwake()
        {
            base.OnAwake();
            MNavMeshAgent = GetComponent<NavMeshAgent>();
        }

        public override void OnStart()
        {
            base.OnStart();
            MNavMeshAgent.updateRotation = NavMeshAgentRotation.Value;
        }
    }
}
