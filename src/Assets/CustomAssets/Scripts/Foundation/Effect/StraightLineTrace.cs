/*
 * Moves the object through a list of points computed between a start and an end position over
 * Duration seconds, turning it toward the end transform each frame. Start and end are captured
 * from their transforms when enabled, and with WhetherTrace set the path shifts by however far the
 * end transform has moved since then. On finishing, or when EndTransform is missing, it calls
 * OnFinish and disables itself.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;

namespace Assets.CustomAssets.Scripts.Foundation.Effect {
    public class StraightLineTrace : MonoBehaviour {
        /// <summary>
        /// Origin Transform
        /// </summary>
        public Transform StartTransform;
        /// <summary>
        /// End Transform
        /// </summary>
        public Transform EndTransform;
        /// <summary>
        /// Origin position
        /// </summary>
        public Vector3 StartPosition;
        /// <summary>
        /// End position
        /// </summary>
        public Vector3 EndPosition;
        /// <summary>
        /// Trace duration
        /// </summary>
        public float Duration = 2;
        /// <summary>
        /// End position offset value
        /// </summary>
        public Vector3 InitTransform = Vector3.zero;
        /// <summary>
        /// Maximum height
        /// </summary>
        public float MaxHeight = 3;

        public List<Vector3> CurPostionList;

        private float _startTime = 0;

        public bool WhetherTrace;

        public Action OnFinish;

        void OnEnable ( ) {
            if ( null != StartTransform ) {
                StartPosition = StartTransform.position;
            }
            if ( null != EndTransform ) {
                EndPosition = EndTransform.position;
            }
            CurPostionList = Utility.ComputerPointListStraightLine ( StartPosition , 
                                                    EndPosition,1);
            _startTime = Time.time;
        }

        // Update is called once per frame
        void Update ( ) {
            // An EndTransform is needed every frame, even when EndPosition was set by hand.
            if ( null == EndTransform ) {
                if ( OnFinish != null )
                    OnFinish ( );
                this.enabled = false;
                return;
            }
            float currentTime = Time.time - _startTime;
            if ( currentTime > Duration ) {
                if ( !WhetherTrace ) {
                    transform.position = EndPosition;
                } else {
                    transform.position = EndTransform.position;
                }
                if ( OnFinish != null )
                    OnFinish ( );
                this.enabled = false;
                return;
            }
            var progress = currentTime / Duration;
            // Progress selects a point by index: with 50 points, Duration 2 and 1 second elapsed,
            // progress is 0.5 and the index is 25.
            var index = (int)( CurPostionList.Count * progress );
            if ( !WhetherTrace ) {
                // InitTransform offsets only the in-flight points; the final placement after
                // Duration does not include it.
                transform.position = CurPostionList [ index ] + InitTransform;
            } else {
                // Adding EndTransform.position − EndPosition shifts the point by the end's
                // movement since OnEnable, so the path finishes where the end transform now is.
                transform.position = CurPostionList [ index ] + InitTransform + EndTransform.position - EndPosition;
            }
            //face the end point
            transform.forward = Vector3.Normalize ( EndTransform.position - transform.position );
        }
    }
}
