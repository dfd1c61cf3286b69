/*
 * Base for projectile views. It holds a flight range and speed, the GunsModelView given as host,
 * and a target position, each set through its own setter. Subclasses must implement SetData for
 * their own data.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Weapon;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Bullet
{
    public abstract class BaseBulletModelView : ModelViewBase
    {
        public float MaxDistance;
        public float Speed;
        private GunsModelView _host;
        private Vector3 _targetVec;
        public GunsModelView Host
        {
            get
            {
                return _host;
            }
        }

        public Vector3 TargetPosition
        {
            get
            {
                return _targetVec;
            }
        }

        public void SetHost(GunsModelView host)
        {
            _host = host;
        }

        public void SetTargetVec(Vector3 targetVec)
        {
            _targetVec = targetVec;
        }

        public abstract void SetData(object data);
    }
}
