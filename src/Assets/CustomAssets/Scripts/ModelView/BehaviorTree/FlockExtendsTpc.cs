/*
 * Behavior tree movement task that sends an agent to a slot on a circle of Radius around a target
 * object or position, keeping it clear of other units on the same ring, and then parks it. OnStart
 * picks the ring point nearest the agent, and Target moves that slot along the ring past close
 * neighbours. OnUpdate re-plans a path to the slot every tick and pulls the slot toward the agent
 * while no path exists. On arrival the agent is swapped for the NavMeshObstacle, and OnStart swaps
 * it back. NowTarget mirrors the current slot.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;
using UnityEngine.AI;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;

// 为AI控制的tpc, 从技能表现角度, 可以攻击队形移动, 然后原地站定, 再被选中后移动
namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class FlockExtendsTpc : NavMeshMovement
    {
        [Tooltip("The GameObject that the agent is seeking")]
        public SharedGameObject target;
        [Tooltip("If target is null then use the target position")]
        public SharedVector3 targetPosition;

        /// <summary>
        /// When this is absent, SetNavMeshAgentEnabled leaves the agent untouched.
        /// </summary>
        protected NavMeshObstacle NavMeshObstacle;

        /// <summary>
        /// Spacing kept between neighbours on the ring. It must not exceed 2 * Radius, or the Asin
        /// in Target has no real result.
        /// </summary>
        public SharedFloat NeighbourDistance = 1;
        public SharedFloat Radius;
        public SharedVector3 NowTarget;

        private Vector3 _centerPosition;
        /// <summary>
        /// Current slot on the ring. Target moves it, and OnUpdate moves it while no path exists.
        /// </summary>
        private Vector3 _noBlockPostion;
        /// <summary>
        /// Slot angle around the centre in radians, with x = centre.x + R*cos and z = centre.z -
        /// R*sin.
        /// </summary>
        private float _lastAngle;
        

        public override void OnAwake()
        {
            base.OnAwake();
            NavMeshObstacle = GetComponent<NavMeshObstacle>();

            SetNavMeshAgentEnabled(true);
        }

        /// <summary>
        /// 设置导航组件是否可以返回
        /// </summary>
        /// <param name="enabled">导航组件是否enbaled</param>
        protected void SetNavMeshAgentEnabled(bool enabled)
        {
            // Only one of the agent and the obstacle is on at a time, and each is turned off
            // before the other is turned on.
            if (NavMeshObstacle != null)
            {
                if (enabled)
                {
                    NavMeshObstacle.enabled = false;
                    if (navMeshAgent != null)
                    {
                        navMeshAgent.enabled = true;
                    }
                }
                else
                {
                    if (navMeshAgent != null)
                    {
                        navMeshAgent.enabled = false;
                    }
                    NavMeshObstacle.enabled = true;
                }
            }
        }

        public override void OnStart()
        {
            // A previous successful run switched the agent off, so it is turned back on before the
            // base start and SetDestination use it.
            SetNavMeshAgentEnabled(true);
            base.OnStart();

            // 中心点
            _centerPosition = targetPosition.Value;
            if (target.Value != null)
            {
                _centerPosition = target.Value.transform.position;
            }
            _centerPosition.y = transform.position.y;

            var v = _centerPosition - transform.position;
            // The slot is the ring point on the line from the centre to the agent. A centre at (0,
            // 0, 0), an agent at (10, 0, 0) and Radius 3 give (3, 0, 0) and angle 0. An agent
            // exactly on the centre gives a zero direction and a slot on the centre.
            _noBlockPostion = _centerPosition - v.normalized * Radius.Value;

            // cos(angle)=x/r
            _lastAngle = Mathf.Atan2(_centerPosition.z - _noBlockPostion.z, _noBlockPostion.x - _centerPosition.x);

            SetDestination(Target());
        }

        public override TaskStatus OnUpdate()
        {
            //不考虑由于卡墙而导致不能一直选择碰撞规避措施
            if (HasArrived() && navMeshAgent.hasPath)
            {
                SetNavMeshAgentEnabled(false);
                return TaskStatus.Success;
            }
            var target = _noBlockPostion;
            UnityEngine.AI.NavMeshPath path = new UnityEngine.AI.NavMeshPath();
            navMeshAgent.CalculatePath(target, path);

            if (path.status == UnityEngine.AI.NavMeshPathStatus.PathComplete || path.status == UnityEngine.AI.NavMeshPathStatus.PathPartial)
            {
                SetPath(path);
            }
            else if (path.status == UnityEngine.AI.NavMeshPathStatus.PathInvalid)
            {
                Vector3 dir = (target - transform.position);
                // With no valid path, the slot moves a tenth of the way toward the agent each
                // tick: a slot at (10, 0, 0) with the agent at the origin becomes (9, 0, 0). The
                // local here shadows the target field.
                target -= dir / 10;
                _noBlockPostion = target;
                targetPosition.Value = target;
                NowTarget.Value = target;
                
                SetDestination(target);
            }

            return TaskStatus.Running;
        }

        protected bool SetPath(NavMeshPath path)
        {
            navMeshAgent.isStopped = false;
            return navMeshAgent.SetPath(path);
        }

        /// <summary>
        /// Acts only when target has a GroupAimTargetModelView. It scans the unit list whose key
        /// equals Radius within 0.01 and skips empty entries and this unit. For each member closer
        /// than NeighbourDistance - 0.1 to the slot, it moves the slot one step along the ring.
        /// </summary>
        private Vector3 Target()
        {
            if (target.Value != null)
            {
                var unit = target.Value.GetComponent<GroupAimTargetModelView>();
                if (unit != null)
                {
                    var dict = unit.UnitsList;
                    foreach (var kv in dict)
                    {
                        if (Mathf.Abs(kv.Key - Radius.Value) < 0.01f)
                        {
                            for (int i = 0; i < kv.Value.Count; i++)
                            {
                                var member = kv.Value[i];
                                if (member == null
                                    || member == GetComponent<Unit>())
                                    continue;

                                if (Vector3.Distance(member.gameObject.transform.position, _noBlockPostion) < NeighbourDistance.Value - 0.1f)
                                {
                                    Vector3 v1 = new Vector3();
                                    // One step turns by 2 * asin(d / 2R), which makes the chord
                                    // between the old and new slot exactly d. With Radius 3 and
                                    // NeighbourDistance 1, that is about 0.335 radians.
                                    v1.x = _centerPosition.x + Radius.Value * Mathf.Cos(_lastAngle + Mathf.Asin(NeighbourDistance.Value / Radius.Value / 2) * 2);
                                    v1.z = _centerPosition.z - Radius.Value * Mathf.Sin(_lastAngle + Mathf.Asin(NeighbourDistance.Value / Radius.Value / 2) * 2);
                                    Vector3 v2 = new Vector3();
                                    v2.x = _centerPosition.x + Radius.Value * Mathf.Cos(_lastAngle - Mathf.Asin(NeighbourDistance.Value / Radius.Value / 2) * 2);
                                    v2.z = _centerPosition.z - Radius.Value * Mathf.Sin(_lastAngle - Mathf.Asin(NeighbourDistance.Value / Radius.Value / 2) * 2);

                                    v1.y = v2.y = transform.position.y;

                                    // Keeps whichever candidate is nearer the agent, with ties
                                    // going to v1. _lastAngle moves by the same step so later
                                    // steps continue from there.
                                    if (Vector3.Distance(transform.position, v1) > Vector3.Distance(transform.position, v2))
                                    {
                                        _noBlockPostion = v2; 
                                        _lastAngle -= Mathf.Asin(NeighbourDistance.Value / Radius.Value / 2) * 2;
                                    }
                                    else
                                    {
                                        _noBlockPostion = v1;
                                        _lastAngle += Mathf.Asin(NeighbourDistance.Value / Radius.Value / 2) * 2;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            NowTarget.Value = _noBlockPostion;
            return _noBlockPostion;
        }

        public override void OnReset()
        {
            base.OnReset();
            target = null;
            targetPosition = Vector3.zero;
        }
    }
}
