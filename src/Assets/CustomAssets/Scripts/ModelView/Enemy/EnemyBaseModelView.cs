/*
 * Enemy settings edited in the inspector (patrol points, sight, alert and fire ranges, spawn
 * point), exposed read-only. SightRange and FireRange override the base soldier's values.
 * EnemyState is the only writable value, and it posts a change notice when it actually changes.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Model;

namespace Assets.CustomAssets.Scripts.ModelView.Enemy
{
    public class EnemyBaseModelView : SoldierBaseModelView
    {
        /// <summary>
        /// 敌人巡逻区域点
        /// </summary>
        [SerializeField]
        private Vector3[] _moveAreaPoints;
        /// <summary>
        /// 侦查范围
        /// </summary>
        [SerializeField]
        private float _sightRange;
        /// <summary>
        /// 警报范围
        /// </summary>
        [SerializeField]
        private float _alertRange;
        /// <summary>
        /// 攻击范围
        /// </summary>
        [SerializeField]
        private float _fireRange;
        /// <summary>
        /// The serialized starting state; later changes made through EnemyState notify listeners.
        /// </summary>
        [SerializeField]
        private EnemyStateEnum _enemyState;
        /// <summary>
        /// 生成点
        /// </summary>
        [SerializeField]
        private Vector3 _birthPoint;

        /// <summary>
        /// Returns the serialized array itself, so callers that modify its elements change this
        /// enemy's patrol area.
        /// </summary>
        public Vector3[] MoveAreaPoints
        {
            get { return _moveAreaPoints; }
        }

        public override float SightRange
        {
            get { return _sightRange; }
        }

        public override float FireRange
        {
            get { return _fireRange; }
        }

        public float AlertRange
        {
            get { return _alertRange; }
        }

        public EnemyStateEnum EnemyState
        {
            get { return _enemyState; }
            set
            {
                // Assigning the current state again posts nothing.
                if (_enemyState == value)
                {
                    return;
                }
                _enemyState = value;
                SafePostDataChangeEvent();
            }
        }

        public Vector3 BirthPoint
        {
            get { return _birthPoint; }
        }
    }
}
