/*
 * Holds a soldier's health, camp, speed and turn rate, and sends a change notice through
 * SafePostDataChangeEvent when a writable value really changes. Enabling the component refills Hp
 * from MaxHpField. Aim starts a per-frame coroutine that chases or shoots one target until it dies
 * or leaves sight.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.ModelView.Weapon;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView
{
    public partial class SoldierBaseModelView: Unit
    {
        [SerializeField]
        protected CampEnum CampEnumField;
        [SerializeField]
        protected int MaxHpField;
        

        private int _hpField;
        private Vector3 _speedField;
        /// <summary>
        /// Turn rate defaults to 500 until something sets RotateSpeed.
        /// </summary>
        private float _rotateSpeedField=500;

        public virtual int Hp
        {
            get { return _hpField; }
            set
            {
                // Equal assignments return early, so unchanged values post no change event.
                if (_hpField == value)
                {
                    return;
                }

                _hpField = value;
                SafePostDataChangeEvent();
            }
        }

        public virtual int MaxHp
        {
            get { return MaxHpField; }
        }

        public virtual CampEnum CampEnum
        {
            get
            {
                return CampEnumField; }
        }

        public virtual Vector3 Position
        {
            get { return transform.position; }
        }

        public virtual Vector3 Speed
        {
            get { return _speedField; }
            set
            {
                if (_speedField == value)
                {
                    return;
                }

                _speedField = value;
                SafePostDataChangeEvent();
            }
        }

        public virtual float RotateSpeed
        {
            get { return _rotateSpeedField; }
            set
            {
                if (_rotateSpeedField == value)
                {
                    return;
                }

                _rotateSpeedField = value;
                SafePostDataChangeEvent();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Health is refilled on every enable; if Hp already equals MaxHpField, no event is
            // posted.
            Hp = MaxHpField;
        }


        protected virtual void Aim(SoldierBaseModelView soldierBaseModelView)
        {
            StartCoroutine(AimCoroutine(soldierBaseModelView));
        }

        protected virtual IEnumerator AimCoroutine(SoldierBaseModelView soldierBaseModelView)
        {
            // Runs once per frame until the target's Hp reads zero or the distance exceeds
            // SightRange. For example, with SightRange 30 and FireRange 10, a target 15 away leads
            // to MoveToFire, and one 8 away leads to Fire.
            while (soldierBaseModelView.Hp != 0 && Vector3.Distance(soldierBaseModelView.Position, Position) <= SightRange)
            {
                if (Vector3.Distance(soldierBaseModelView.Position, Position) <= FireRange)
                {
                    Fire(soldierBaseModelView);
                }
                else
                {
                    MoveToFire(soldierBaseModelView);
                }

                yield return null;
            }
        }
    }
}
