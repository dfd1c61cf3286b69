/*
 * Moves an object along a precomputed point list from a start to an end position over Duration
 * seconds, then snaps it to the end, calls OnFinish and disables itself. Positions are taken from
 * the transforms, when they are assigned, in OnEnable, so enabling the component again restarts
 * the run from fresh positions. When WhetherTrace is on, the whole path is shifted by how far
 * EndTransform has moved since the run began.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Effect
{ 
    public class CurveTrace : MonoBehaviour
    {
        public Transform   StartTransform;
        public Transform   EndTransform;
        public Vector3     StartPosition;
        public Vector3     EndPosition;
        public List<Vector3> CurPostionList;
        public float       Duration = 2.0f;
        private float       _startTime;
        public bool        WhetherTrace;
        public Action OnFinish;
        private void OnEnable()
        {
            if (null != StartTransform)
            {
                StartPosition = StartTransform.position;
            }
            if (null != EndTransform)
            {
                EndPosition = EndTransform.position;
            }

            //横轴1米 
            CurPostionList = Utility.ComputerPointListStraightLine(StartPosition, EndPosition, 1.0f);
            // This is the time origin for the run; percentage is measured from here.
            _startTime = Time.time;
        }

        private void Update()
        {
            float passTime = Time.time -  _startTime;
            if (passTime > Duration)
            {
                // On finishing, the object snaps to the exact end point, because the sampled list
                // may not include it.
                if (false == WhetherTrace)
                {
                    transform.position = EndPosition;
                }
                else
                {
                    transform.position = EndTransform.position;
                }
                //回调
                if (OnFinish != null)
                {
                    OnFinish();
                }
                // Disabling stops Update, so OnFinish fires once per run.
                enabled = false;
                return;
            }

            float percentage = passTime/Duration;
            // Chooses the sample by fraction of time elapsed. With 10 points, a Duration of 2 and
            // a passTime of 1.3, the fraction is 0.65 and the index is 6.
            int index = (int)(CurPostionList.Count*percentage);
            if (false == WhetherTrace)
            {
                transform.position = CurPostionList[index];
            }
            else
            {
                transform.position = CurPostionList[index] + EndTransform.position - EndPosition;
            }

            // EndTransform is used here even when WhetherTrace is off, so it must be assigned for
            // every run.
            transform.forward = Vector3.Normalize(EndTransform.position - transform.position);
        }
    }
}
