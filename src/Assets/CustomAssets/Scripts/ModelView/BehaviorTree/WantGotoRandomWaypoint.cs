/*
 * Pairs objects that share a tag through a static list per tag. A waiting object adds itself to
 * the list and keeps running until another entry appears. It then takes that entry's position as
 * Destination, removes that entry and succeeds. Destroyed entries are purged on each update.
 */
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class WantGotoRandomWaypoint : Action
    {
        public BehaviorDesigner.Runtime.SharedGameObject TargetGameObject;
        public BehaviorDesigner.Runtime.SharedVector3 Destination;

        public static Dictionary<string, List<Transform>> WantGoList = new Dictionary<string, List<Transform>>();
        private bool StartWaiting;

        private GameObject prevTarget;

        public override TaskStatus OnUpdate()
        {
            GameObject unitGameObject = GetDefaultGameObject(TargetGameObject.Value);
            if (unitGameObject != prevTarget)
            {
                prevTarget = unitGameObject;
            }

            string sTag = transform.tag;
            if (!WantGoList.ContainsKey(sTag))
            {
                WantGoList.Add(sTag, new List<Transform>());
            }

            // StartWaiting stops an object from adding itself twice while it waits, and it is
            // cleared on success so the next run joins again.
            if (!StartWaiting && !WantGoList[sTag].Contains(transform))
            {
                StartWaiting = true;
                WantGoList[sTag].Add(transform);
            }

            WantGoList[sTag].RemoveAll(x => x == null);
            // With A and B both listed, A takes B's position and removes B; A stays listed, so
            // another object can still pair with it.
            Transform trans = WantGoList[sTag].FirstOrDefault(x => x != transform);
            if (trans == null)
                return TaskStatus.Running;
            Destination.Value = trans.position;

            WantGoList[sTag].Remove(trans);
            StartWaiting = false;
            return TaskStatus.Success;
        }

        public override void OnReset()
        {
            TargetGameObject = null;
            Destination = null;
            prevTarget = null;
            StartWaiting = false;
        }
    }
}
