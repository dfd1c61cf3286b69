/*
 * Shows or hides GameObjects depending on where TargetTransform sits in its parent's space.
 * Whenever that local position changes, every CompareInfoCollection is tested. GetConditionResult
 * requires all of a collection's axis thresholds to hold. The collection's ActionGameObject is
 * then made active when that result matches its Active flag. _lastPosition carries the position
 * from LateUpdate into GetConditionResult.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class ActiveAccordingToTarget : MonoBehaviour
    {
        [SerializeField] protected CompareInfoCollection[] CompareInfoCollections;

        [SerializeField] protected Transform TargetTransform;

        /// <summary>
        /// Null until the first LateUpdate, so the first frame always evaluates.
        /// </summary>
        private Vector3? _lastPosition;

        protected void LateUpdate()
        {
            var curPosition = TargetTransform.localPosition;
            // Unity's Vector3 equality is approximate, so jitter below its tolerance does not
            // trigger a re-evaluation.
            if (_lastPosition != null && _lastPosition == curPosition)
            {
                return;
            }

            _lastPosition = curPosition;

            foreach (var collection in CompareInfoCollections)
            {
                var conditionResult = GetConditionResult(collection);

                // The object is active when Active equals conditionResult. With Active true it
                // shows while the conditions hold; with Active false it shows while they do not.
                collection.ActionGameObject.SetActive(
                    collection.Active && conditionResult || !collection.Active && !conditionResult);
            }
        }

        /// <summary>
        /// Returns false at the first failing CompareInfo and true when all of them pass, including
        /// when CompareInfos is empty.
        /// </summary>
        private bool GetConditionResult(CompareInfoCollection compareInfoCollection)
        {
            if (_lastPosition == null)
            {
                throw new InvalidOperationException();
            }

            var localPosition = _lastPosition.Value;

            foreach (var compareInfo in compareInfoCollection.CompareInfos)
            {
                var isLargeThan = compareInfo.IsLargeThan;
                var target = compareInfo.Number;
                switch (compareInfo.AxisEnum)
                {
                    case AxisEnum.X:
                        // IsLargeThan requires a strictly greater value; otherwise the value must
                        // be less than or equal. Example with Number 5: IsLargeThan passes at 5.1
                        // and fails at 5, and without it the check passes at 5 and fails at 5.1.
                        if (isLargeThan && localPosition.x <= target || !isLargeThan && localPosition.x > target)
                        {
                            return false;
                        }

                        break;
                    case AxisEnum.Y:
                        if (isLargeThan && localPosition.y <= target || !isLargeThan && localPosition.y > target)
                        {
                            return false;
                        }

                        break;
                    case AxisEnum.Z:
                        if (isLargeThan && localPosition.z <= target || !isLargeThan && localPosition.z > target)
                        {
                            return false;
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return true;
        }

        [Serializable]
        public class CompareInfo
        {
            public AxisEnum AxisEnum;

            public bool IsLargeThan;

            public float Number;
        }

        [Serializable]
        public class CompareInfoCollection
        {
            public CompareInfo[] CompareInfos;

            public GameObject ActionGameObject;

            public bool Active;
        }
    }
}
