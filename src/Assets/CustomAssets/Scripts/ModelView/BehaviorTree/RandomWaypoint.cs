/*
 * Chooses a random next waypoint each update. Entries of WaypointList that are null or already
 * within reach of this transform are dropped. One of the rest is picked at random, its position is
 * written to Destination and the task returns Success. It returns Failure when the list is missing
 * or empty, or when every entry is filtered out. tmpDestinationList is created once in OnAwake and
 * reused.
 */
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using System.Linq;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    /// <summary>
    /// 随机路径移动
    /// </summary>
    [TaskCategory("Customization")]
    public class RandomWaypoint : Action
    {
        public SharedGameObject TargetGameObject;
        public SharedGameObjectList WaypointList;
        public SharedVector3 Destination;

        GameObject prevTarget;
        List<Vector3> tmpDestinationList;
        /// <summary>
        /// This is compared with a squared distance, so it is a squared length: a value of 4
        /// excludes waypoints closer than 2 units.
        /// </summary>
        public SharedFloat ArrivalMagnitudeThreshold;

        public override void OnAwake()
        {
            base.OnAwake();
            tmpDestinationList = new List<Vector3>();
        }
        
        public override TaskStatus OnUpdate()
        {
            var currentGameObject = GetDefaultGameObject(TargetGameObject.Value);
            if (currentGameObject != prevTarget)
            {
                prevTarget = currentGameObject;
            }

            if (WaypointList == null || Destination == null || WaypointList.Value.Count<=0)
            {
                return TaskStatus.Failure;
            }

            Vector3 pos = transform.position;
            Vector3 distance;
            // Cleared each update so candidates from an earlier call do not carry over.
            tmpDestinationList.Clear();
            for (int i = 0; i < WaypointList.Value.Count; i++)
            {
                if (WaypointList.Value[i] == null)
                {
                    continue;
                }
                distance = WaypointList.Value[i].transform.position - pos;
                if (Vector3.SqrMagnitude(distance) < ArrivalMagnitudeThreshold.Value)
                {
                    continue;
                }
                tmpDestinationList.Add(WaypointList.Value[i].transform.position);
            }
            
            if (tmpDestinationList.Count <= 0)
            {
                return TaskStatus.Failure;
            }
            // The integer Range excludes its maximum, so the index runs from 0 to Count-1.
            int index = UnityEngine.Random.Range(0, tmpDestinationList.Count);
            Destination.Value = tmpDestinationList[index];

            return TaskStatus.Success;
        }

        // Reset the public variables
        public override void OnReset()
        {
            TargetGameObject = null;
            WaypointList = null;
            Destination = null;
            prevTarget = null;
            // This goes through SharedFloat's implicit conversion and yields a new variable
            // holding 0.
            ArrivalMagnitudeThreshold = 0f;
            tmpDestinationList?.Clear();

        }
    }
}
