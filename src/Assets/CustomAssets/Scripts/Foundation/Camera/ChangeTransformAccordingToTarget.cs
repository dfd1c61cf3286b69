/*
 * Drives one scalar component of a transform from one scalar component of another. Each LateUpdate
 * reads the followed axis of position, Euler rotation or scale (local or world) from
 * FollowInfo.Transform. When that value has changed, it maps it linearly from FollowInfo.Range
 * into ChangeInfo.Range and writes the result into the chosen axis of ChangeInfo.Transform.
 * GetCurrentValue and SetCurrentValue use the same axis-then-component switch layout, and
 * _lastValue carries the value read in LateUpdate into SetCurrentValue. Only the targeted
 * component is overwritten; the other two keep their current values.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Camera
{
    public class ChangeTransformAccordingToTarget : MonoBehaviour
    {
        /// <summary>
        /// Source: which transform, axis and component to read, and the input range the read value
        /// is measured against. Its Range.x maps onto ChangeInfo.Range.x and its Range.y onto
        /// ChangeInfo.Range.y.
        /// </summary>
        [SerializeField] protected FollowChangeInfo FollowInfo;

        /// <summary>
        /// Destination: which transform, axis and component to write, and the output range. A null
        /// Transform in either field makes the property reads in LateUpdate throw.
        /// </summary>
        [SerializeField] protected FollowChangeInfo ChangeInfo;

        /// <summary>
        /// Last followed value that was written through. It starts at 0, so a followed value that
        /// is already 0 on the first frame causes no write until it moves.
        /// </summary>
        private float _lastValue;

        protected void LateUpdate()
        {
            var curValue = GetCurrentValue();
            // Mathf.Epsilon is the smallest positive float, so only an effectively unchanged value
            // is skipped and any real change triggers a write. While the source stays still, the
            // destination is not written again, even if something else has moved it.
            if (Mathf.Abs(_lastValue - curValue) < Mathf.Epsilon)
            {
                return;
            }

            // Stored before SetCurrentValue runs because that method reads _lastValue instead of
            // taking a parameter.
            _lastValue = curValue;

            SetCurrentValue();
        }

        /// <summary>
        /// Writes GetComputedValue(_lastValue) into one component of ChangeInfo.Transform. Each
        /// branch copies the whole vector, replaces one field and assigns the vector back. Unity
        /// returns transform vectors by value, so setting a field on the copy alone would leave the
        /// transform unchanged.
        /// </summary>
        private void SetCurrentValue()
        {
            var transforEnum = ChangeInfo.TransformEnum;
            var isLocal = ChangeInfo.IsLocal;

            var changeTransform = ChangeInfo.Transform;
            // The outer switch picks the axis and the inner switch picks position, rotation or
            // scale. The Y and Z blocks repeat the X block with only the vector field changed.
            switch (ChangeInfo.AxisEnum)
            {
                case AxisEnum.X:
                    switch (transforEnum)
                    {
                        case TransformEnum.Position:
                            if (isLocal)
                            {
                                var localPos = changeTransform.localPosition;
                                localPos.x = GetComputedValue(_lastValue);
                                changeTransform.localPosition = localPos;
                            }
                            else
                            {
                                var curPos = changeTransform.position;
                                curPos.x = GetComputedValue(_lastValue);
                                changeTransform.position = curPos;
                            }

                            break;
                        case TransformEnum.Rotation:
                            if (isLocal)
                            {
                                // Euler angles read back from Unity are normalised to 0..360, so
                                // the untouched axes may be written back in a different but
                                // equivalent form.
                                var localEulerAngles = changeTransform.localEulerAngles;
                                localEulerAngles.x = GetComputedValue(_lastValue);
                                changeTransform.localEulerAngles = localEulerAngles;
                            }
                            else
                            {
                                // World rotation goes through eulerAngles, which Unity converts
                                // into a rotation; reading it back later can give other,
                                // equivalent angles.
                                var curEulerAngles = changeTransform.eulerAngles;
                                curEulerAngles.x = GetComputedValue(_lastValue);
                                changeTransform.eulerAngles = curEulerAngles;
                            }

                            break;
                        case TransformEnum.Scale:
                            if (isLocal)
                            {
                                var localScale = changeTransform.localScale;
                                localScale.x = GetComputedValue(_lastValue);
                                changeTransform.localScale = localScale;
                            }
                            else
                            {
                                // In this world-scale branch, the vector starts from localScale.
                                // The chosen axis is the mapped value divided by the parent's lossy
                                // scale on that axis, or by 1 with no parent. The result is
                                // assigned to localScale.
                                var localScale = changeTransform.localScale;
                                var parentLossScale = changeTransform.parent == null
                                    ? 1.0f
                                    : changeTransform.parent.lossyScale.x;

                                // Example: a mapped value of 4 with parent lossyScale.x of 2 gives
                                // localScale.x 2, so the world X scale is about 4 when the parent
                                // is not rotated. A parent lossy scale of 0 on this axis divides
                                // by zero.
                                localScale.x = GetComputedValue(_lastValue) / parentLossScale;
                                changeTransform.localScale = localScale;
                            }

                            break;
                        // Any TransformEnum value other than Position, Rotation and Scale throws
                        // here.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                // Same as the X branch but on the y component; the world-scale case divides by the
                // parent's lossyScale.y.
                case AxisEnum.Y:
                    switch (transforEnum)
                    {
                        case TransformEnum.Position:
                            if (isLocal)
                            {
                                var localPos = changeTransform.localPosition;
                                localPos.y = GetComputedValue(_lastValue);
                                changeTransform.localPosition = localPos;
                            }
                            else
                            {
                                var curPos = changeTransform.position;
                                curPos.y = GetComputedValue(_lastValue);
                                changeTransform.position = curPos;
                            }

                            break;
                        case TransformEnum.Rotation:
                            if (isLocal)
                            {
                                var localEulerAngles = changeTransform.localEulerAngles;
                                localEulerAngles.y = GetComputedValue(_lastValue);
                                changeTransform.localEulerAngles = localEulerAngles;
                            }
                            else
                            {
                                var curEulerAngles = changeTransform.eulerAngles;
                                curEulerAngles.y = GetComputedValue(_lastValue);
                                changeTransform.eulerAngles = curEulerAngles;
                            }

                            break;
                        case TransformEnum.Scale:
                            if (isLocal)
                            {
                                var localScale = changeTransform.localScale;
                                localScale.y = GetComputedValue(_lastValue);
                                changeTransform.localScale = localScale;
                            }
                            else
                            {
                                var localScale = changeTransform.localScale;
                                var parentLossScale = changeTransform.parent == null
                                    ? 1.0f
                                    : changeTransform.parent.lossyScale.y;

                                localScale.y = GetComputedValue(_lastValue) / parentLossScale;
                                changeTransform.localScale = localScale;
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                // Same as the X branch but on the z component; the world-scale case divides by the
                // parent's lossyScale.z.
                case AxisEnum.Z:
                    switch (transforEnum)
                    {
                        case TransformEnum.Position:
                            if (isLocal)
                            {
                                var localPos = changeTransform.localPosition;
                                localPos.z = GetComputedValue(_lastValue);
                                changeTransform.localPosition = localPos;
                            }
                            else
                            {
                                var curPos = changeTransform.position;
                                curPos.z = GetComputedValue(_lastValue);
                                changeTransform.position = curPos;
                            }

                            break;
                        case TransformEnum.Rotation:
                            if (isLocal)
                            {
                                var localEulerAngles = changeTransform.localEulerAngles;
                                localEulerAngles.z = GetComputedValue(_lastValue);
                                changeTransform.localEulerAngles = localEulerAngles;
                            }
                            else
                            {
                                var curEulerAngles = changeTransform.eulerAngles;
                                curEulerAngles.z = GetComputedValue(_lastValue);
                                changeTransform.eulerAngles = curEulerAngles;
                            }

                            break;
                        case TransformEnum.Scale:
                            if (isLocal)
                            {
                                var localScale = changeTransform.localScale;
                                localScale.z = GetComputedValue(_lastValue);
                                changeTransform.localScale = localScale;
                            }
                            else
                            {
                                var localScale = changeTransform.localScale;
                                var parentLossScale = changeTransform.parent == null
                                    ? 1.0f
                                    : changeTransform.parent.lossyScale.z;

                                localScale.z = GetComputedValue(_lastValue) / parentLossScale;
                                changeTransform.localScale = localScale;
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                // Any AxisEnum value other than X, Y and Z throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Linear, unclamped map from FollowInfo.Range to ChangeInfo.Range. Example with follow
        /// range (0, 10) and change range (100, 200): input 5 gives 5/10*100+100 = 150, input 15
        /// gives 250 and input -5 gives 50. A reversed change range such as (200, 100) inverts the
        /// direction. Equal ends in FollowInfo.Range divide by zero and give infinity or NaN.
        /// </summary>
        private float GetComputedValue(float lastValue)
        {
            return (lastValue - FollowInfo.Range.x) / (FollowInfo.Range.y - FollowInfo.Range.x) *
                   (ChangeInfo.Range.y - ChangeInfo.Range.x) + ChangeInfo.Range.x;
        }

        /// <summary>
        /// Returns the configured axis of FollowInfo.Transform. With IsLocal it reads local
        /// position, local Euler angles or local scale; otherwise it reads world position, world
        /// Euler angles or lossy scale. Rotations come back in Unity's 0..360 form, so a tilt of
        /// -10 degrees reads as 350, and FollowInfo.Range has to be given in that form.
        /// </summary>
        private float GetCurrentValue()
        {
            var transforEnum = FollowInfo.TransformEnum;
            var isLocal = FollowInfo.IsLocal;

            var followTransform = FollowInfo.Transform;
            switch (FollowInfo.AxisEnum)
            {
                case AxisEnum.X:
                    switch (transforEnum)
                    {
                        case TransformEnum.Position:
                            return isLocal ? followTransform.localPosition.x : followTransform.position.x;
                        case TransformEnum.Rotation:
                            return isLocal ? followTransform.localEulerAngles.x : followTransform.eulerAngles.x;
                        case TransformEnum.Scale:
                            // lossyScale is only an approximation of world scale and can be
                            // inexact under rotated, non-uniformly scaled parents.
                            return isLocal ? followTransform.localScale.x : followTransform.lossyScale.x;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                case AxisEnum.Y:
                    switch (transforEnum)
                    {
                        case TransformEnum.Position:
                            return isLocal ? followTransform.localPosition.y : followTransform.position.y;
                        case TransformEnum.Rotation:
                            return isLocal ? followTransform.localEulerAngles.y : followTransform.eulerAngles.y;
                        case TransformEnum.Scale:
                            return isLocal ? followTransform.localScale.y : followTransform.lossyScale.y;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                case AxisEnum.Z:
                    switch (transforEnum)
                    {
                        case TransformEnum.Position:
                            return isLocal ? followTransform.localPosition.z : followTransform.position.z;
                        case TransformEnum.Rotation:
                            return isLocal ? followTransform.localEulerAngles.z : followTransform.eulerAngles.z;
                        case TransformEnum.Scale:
                            return isLocal ? followTransform.localScale.z : followTransform.lossyScale.z;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Serializable so Unity shows and saves it inline in the inspector; the same shape
        /// describes both the source and the destination.
        /// </summary>
        [Serializable]
        public class FollowChangeInfo
        {
            public AxisEnum AxisEnum;

            public TransformEnum TransformEnum;

            /// <summary>
            /// x and y are the two ends of the range and need not be in ascending order.
            /// </summary>
            public Vector2 Range;

            public Transform Transform;

            /// <summary>
            /// Chooses local values over world values, both when reading the source and when
            /// writing the destination.
            /// </summary>
            public bool IsLocal;
        }
    }
}
