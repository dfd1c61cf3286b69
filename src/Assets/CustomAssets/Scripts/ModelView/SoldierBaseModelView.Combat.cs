using Assets.CustomAssets.Scripts.ModelView.Weapon;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView
{
    /// <summary>
    /// The fighting half of the soldier: its ranges, and what AimCoroutine does in and out of
    /// fire range.
    /// </summary>
    public partial class SoldierBaseModelView
    {
        [SerializeField] protected float SightRangeField = 30f;
        [SerializeField] protected float FireRangeField = 15f;
        [SerializeField] protected float MoveSpeedField = 3f;
        [SerializeField] protected WeaponModelView WeaponField;

        public virtual float SightRange
        {
            get { return SightRangeField; }
        }

        public virtual float FireRange
        {
            get { return FireRangeField; }
        }

        /// <summary>
        /// Stops, faces the target and fires the held weapon at it.
        /// </summary>
        protected virtual void Fire(SoldierBaseModelView target)
        {
            Speed = Vector3.zero;
            Face(target.Position);
            if (WeaponField != null)
            {
                WeaponField.SetHost(this);
                WeaponField.Fire(target);
            }
        }

        /// <summary>
        /// Faces the target and walks one frame's step towards it.
        /// </summary>
        protected virtual void MoveToFire(SoldierBaseModelView target)
        {
            Vector3 direction = target.Position - Position;
            direction.y = 0;
            Face(target.Position);
            Speed = direction.normalized * MoveSpeedField;
            transform.position += Speed * Time.deltaTime;
        }

        private void Face(Vector3 point)
        {
            Vector3 direction = point - Position;
            direction.y = 0;
            if (direction.sqrMagnitude < 0.0001f)
                return;
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direction), RotateSpeed * Time.deltaTime);
        }
    }
}
