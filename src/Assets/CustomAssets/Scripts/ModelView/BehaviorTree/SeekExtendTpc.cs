/*
 * Moves the agent over the navigation mesh toward a target object or, when none is set, toward
 * targetPosition, and both are shifted by DestinationOffset. On start the NavMeshAgent is switched
 * on and the destination is set. Each update recalculates a path and applies it. When no path can
 * be built, the goal is pulled a tenth of the way back toward the agent. On arrival a static
 * MoveEventComplete notification is posted, the agent is swapped back for its NavMeshObstacle, and
 * the task succeeds.
 */
using System;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Assets.CustomAssets.Scripts.Foundation.Common;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class SeekExtendTpc : NavMeshMovement
    {
        [Tooltip("The GameObject that the agent is seeking")]
        public BehaviorDesigner.Runtime.SharedGameObject target;
        [Tooltip("If target is null then use the target position")]
        public BehaviorDesigner.Runtime.SharedVector3 targetPosition;
        public BehaviorDesigner.Runtime.SharedVector3 DestinationOffset;
        /// <summary>
        /// Static, so every listener hears the arrival of any agent that runs this task.
        /// </summary>
        public static System.Action MoveEventComplete;
        protected NavMeshObstacle NavMeshObstacle;

        public override void OnAwake()
        {
            base.OnAwake();
            NavMeshObstacle = GetComponent<NavMeshObstacle>();
            SetNavMeshAgentEnabled(true);
        }

        /// <summary>
        /// Switching between NavMeshObstacle & NavMeshAgent(game play & editer test)
        /// </summary>
        /// <param name="enabled"></param>
        protected void SetNavMeshAgentEnabled(bool enabled)
        {
            // Switching happens only when a NavMeshObstacle exists, and it keeps the obstacle and
            // the agent in opposite states. Without an obstacle the agent's enabled state is left
            // as it is.
            if (NavMeshObstacle != null)
            {
                NavMeshObstacle.enabled = !enabled;
                if (navMeshAgent != null)
                    navMeshAgent.enabled = enabled;
            }
        }

        public override void OnStart()
        {
            // The agent is enabled before SetDestination runs, so the destination is given to an
            // active agent.
            SetNavMeshAgentEnabled(true);
            base.OnStart();
            SetDestination(Target());
        }

        public override TaskStatus OnUpdate()
        {
            // Success needs both arrival and a current path on the agent.
            if (HasArrived() && navMeshAgent.hasPath)
            {
                Utility.SafePostEvent(MoveEventComplete);
                SetNavMeshAgentEnabled(false);
                return TaskStatus.Success;
            }

            Vector3 targetPosDes = Target();
            NavMeshPath navMeshPath = new NavMeshPath();
            navMeshAgent.CalculatePath(targetPosDes, navMeshPath);
            if (navMeshPath.status == NavMeshPathStatus.PathPartial || navMeshPath.status == NavMeshPathStatus.PathComplete)
            {
                SetPath(navMeshPath);
            }
            else if (navMeshPath.status == NavMeshPathStatus.PathInvalid)
            {
                // With no valid path, the goal moves 10% of the way back toward the agent: an
                // agent at (0,0,0) with a goal at (10,0,0) gets (9,0,0). targetPosition is
                // rewritten without the offset, so when no target object is set, later Target()
                // calls start from the pulled-back point and each failing update pulls it in
                // further.
                Vector3 offsetDir = targetPosDes - transform.position;
                targetPosDes = targetPosDes - offsetDir / 10;
                targetPosition.Value = targetPosDes - DestinationOffset.Value;
                SetDestination(targetPosDes);
            }

            return TaskStatus.Running;
        }

        protected bool SetPath(NavMeshPath path)
        {
            // Clearing isStopped lets a previously stopped agent resume along the new path.
            navMeshAgent.isStopped = false;
            return navMeshAgent.SetPath(path);
        }

        private Vector3 Target()
        {
            // A target object takes priority over targetPosition, and the offset is added in both
            // cases.
            if (target.Value != null)
                return target.Value.transform.position + DestinationOffset.Value;
            return targetPosition.Value + DestinationOffset.Value;
        }

        public override void OnReset()
        {
            base.OnReset();
            target = null;
            targetPosition = Vector3.zero;
        }
    }
}
