/*
 * Moves the object along a curved path to a point beside a target. On start, CenterTransform is
 * placed at the target, raised to the flight height and turned to face the object. One of two end
 * points, at equal distance and turned angle degrees to either side, is then picked with even
 * odds. Each update slerps the position around a pivot below the midpoint, optionally turns toward
 * the look point, and succeeds once within arriveDistance.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Tooltip = BehaviorDesigner.Runtime.Tasks.TooltipAttribute;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class UavMoveAround : BehaviorDesigner.Runtime.Tasks.Action
    {
        [Tooltip("The speed of the agent")]
        public BehaviorDesigner.Runtime.SharedFloat speed;
        public BehaviorDesigner.Runtime.SharedVector3 InitUavPos;
        public BehaviorDesigner.Runtime.SharedVector3 InitAimTargetPos;
        [Tooltip("Max rotation delta if lookAtTarget is enabled")]
        public BehaviorDesigner.Runtime.SharedFloat maxLookAtRotationDelta;

        [Tooltip("The GameObject that the agent is moving towards")]
        public BehaviorDesigner.Runtime.SharedGameObject target;
        [Tooltip("If target is null then use the target position")]
        public BehaviorDesigner.Runtime.SharedVector3 targetPosition;

        [Tooltip("The agent has arrived when the magnitude is less than this value")]
        public BehaviorDesigner.Runtime.SharedFloat arriveDistance = 0.1f;
        [Tooltip("Should the agent be looking at the target position?")]
        public BehaviorDesigner.Runtime.SharedBool lookAtTarget = true;
        [Tooltip("Should the distance be randomized?")]
        public BehaviorDesigner.Runtime.SharedBool randomDistance = false;
        [Tooltip("The minimum distance if random distance is enabled")]
        public BehaviorDesigner.Runtime.SharedFloat randomDistanceMin = 1;
        [Tooltip("The maximum distance if random distance is enabled")]
        public BehaviorDesigner.Runtime.SharedFloat randomDistanceMax = 1;
        public BehaviorDesigner.Runtime.SharedTransform CenterTransform;
        public BehaviorDesigner.Runtime.SharedInt angle;
        Vector3 _targetPostion;
        Vector3 _lookAtPostion;
        float startTime;
        float journeyTime;

        public override void OnStart()
        {
            base.OnStart();
            _lookAtPostion = Target();
            // The target's height change since InitAimTargetPos is added to the InitUavPos height:
            // an InitUavPos y of 20, an initial aim y of 0 and a target now at y 2 give 22. With
            // no change, the look point sits at the InitUavPos height.
            if (Math.Abs(_lookAtPostion.y - InitAimTargetPos.Value.y) > 0)
            {
                _lookAtPostion.y = InitUavPos.Value.y +
                                      (_lookAtPostion.y - InitAimTargetPos.Value.y);
            }
            else
            {
                _lookAtPostion.y = InitUavPos.Value.y;
            }

            CenterTransform.Value.position = _lookAtPostion;
            CenterTransform.Value.LookAt(new Vector3(transform.position.x, _lookAtPostion.y, transform.position.z));
            float distance;
            if (randomDistance.Value)
            {
                distance = UnityEngine.Random.Range(randomDistanceMin.Value, randomDistanceMax.Value);
            }
            else
            {
                // Without randomization the radius is the object's current distance to the center
                // point, so both end points lie on the circle the object is already on.
                distance = Vector3.Magnitude((transform.position - _lookAtPostion));
            }

            // Both rotations keep the center's x and z angles and change its yaw by -angle and
            // +angle: with yaw 0 and angle 30, the end points lie along yaw -30 and +30, at the
            // chosen distance from the center.
            Quaternion rotationA = Quaternion.Euler(CenterTransform.Value.rotation.eulerAngles.x, CenterTransform.Value.rotation.eulerAngles.y - angle.Value, CenterTransform.Value.rotation.eulerAngles.z);
            Quaternion rotationB = Quaternion.Euler(CenterTransform.Value.rotation.eulerAngles.x, CenterTransform.Value.rotation.eulerAngles.y + angle.Value, CenterTransform.Value.rotation.eulerAngles.z);
            Vector3 _targetPostion1 = CenterTransform.Value.position + rotationA * Vector3.forward * distance;
            Vector3 _targetPostion2 = CenterTransform.Value.position + rotationB * Vector3.forward * distance;
            _targetPostion = _targetPostion1;
            if (UnityEngine.Random.value > 0.5)
            {
                _targetPostion = _targetPostion2;
            }
            startTime = Time.time;
            // journeyTime grows with both speed and distance: speed 2 and distance 10 give 2 * 0.1
            // * 10 = 2 seconds.
            journeyTime = speed.Value * 0.1f * distance;
        }

        public override TaskStatus OnUpdate()
        {
            if (Vector3.Magnitude(transform.position - _targetPostion) < arriveDistance.Value)
            {
                return TaskStatus.Success;
            }

            // Slerping positions taken relative to a pivot ten units below the midpoint makes the
            // path bow around that pivot instead of running straight.
            var tempPos = (transform.position + _targetPostion) * 0.5f;
            tempPos -= new Vector3(0, 10, 0);
            Vector3 relativeStartPos = transform.position - tempPos;
            Vector3 relativeEndPos = _targetPostion - tempPos;
            var frac = (Time.time - startTime) / journeyTime;
            transform.position = Vector3.Slerp(relativeStartPos, relativeEndPos, frac);
            transform.position += tempPos;
            if (lookAtTarget.Value)
            {
                // Turning happens only while the object is more than 0.1 units (squared 0.01) from
                // the end point. It aims at the look point levelled to the current height and
                // turns at most maxLookAtRotationDelta degrees per update.
                if ((relativeEndPos + tempPos - transform.position).sqrMagnitude > 0.01f)
                {
                    _lookAtPostion.y = transform.position.y;
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(_lookAtPostion - transform.position), maxLookAtRotationDelta.Value);
                }

            }
            return TaskStatus.Running;
        }

        private Vector3 Target()
        {
            if ((target == null) || (target.Value == null))
                return targetPosition.Value;
            return target.Value.transform.position;
        }

        public override void OnReset()
        {
            arriveDistance = 0.1f;
            lookAtTarget = true;
        }
    }
}
