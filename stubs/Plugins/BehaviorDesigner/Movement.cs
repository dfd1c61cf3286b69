// Stand-in for Opsive Behavior Designer's Movement pack: NavMeshMovement and MoveTowards.
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    // Navigation is not simulated by the engine stand-in, so while the agent is enabled and not stopped the
    // task moves its transform straight toward the destination at speed on each frame of the tree.
    public abstract class NavMeshMovement : Action
    {
        public SharedFloat speed = 10;
        public SharedFloat angularSpeed = 120;
        public SharedFloat arriveDistance = 0.2f;
        public SharedBool stopOnTaskEnd = true;
        protected NavMeshAgent navMeshAgent;
        Vector3? destination;

        public override void OnAwake() => navMeshAgent = GetComponent<NavMeshAgent>();

        public override void OnStart()
        {
            if (navMeshAgent == null) return;
            navMeshAgent.speed = speed.Value;
            navMeshAgent.angularSpeed = angularSpeed.Value;
            navMeshAgent.isStopped = false;
        }

        protected bool SetDestination(Vector3 target)
        {
            destination = target;
            // Without a NavMeshAgent the target is still stored and true is returned. Tick needs
            // an agent, so the transform is then never moved, and HasArrived stays false until
            // something else brings the transform within arriveDistance.
            if (navMeshAgent == null) return true;
            navMeshAgent.isStopped = false;
            return navMeshAgent.SetDestination(target);
        }

        protected bool HasArrived() => destination == null || Vector3.Distance(transform.position, destination.Value) <= arriveDistance.Value;

        protected void Stop()
        {
            destination = null;
            if (navMeshAgent != null && navMeshAgent.enabled) navMeshAgent.isStopped = true;
        }

        internal override void Tick()
        {
            if (destination == null || navMeshAgent == null || !navMeshAgent.enabled || navMeshAgent.isStopped) return;
            transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed.Value * Time.deltaTime);
        }

        public override void OnEnd() { if (stopOnTaskEnd.Value) Stop(); }

        public override void OnReset()
        {
            speed = 10;
            angularSpeed = 120;
            arriveDistance = 0.2f;
            stopOnTaskEnd = true;
        }
    }

    public class MoveTowards : Action
    {
        public SharedFloat speed = 0;
        public SharedFloat arriveDistance = 0.1f;
        public SharedBool lookAtTarget = true;
        public SharedFloat maxLookAtRotationDelta = 1;
        public SharedGameObject target;
        public SharedVector3 targetPosition;

        public override TaskStatus OnUpdate()
        {
            var goal = target != null && target.Value != null ? target.Value.transform.position : targetPosition.Value;
            if (Vector3.Magnitude(transform.position - goal) < arriveDistance.Value) return TaskStatus.Success;
            transform.position = Vector3.MoveTowards(transform.position, goal, speed.Value * Time.deltaTime);
            if (lookAtTarget.Value && (goal - transform.position).sqrMagnitude > 0.01f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(goal - transform.position), maxLookAtRotationDelta.Value);
            return TaskStatus.Running;
        }

        public override void OnReset()
        {
            arriveDistance = 0.1f;
            lookAtTarget = true;
        }
    }
}
