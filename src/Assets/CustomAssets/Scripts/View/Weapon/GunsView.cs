/*
 * Fires a burst of pooled bullets on each refresh. Fire sets IsShooting and schedules ShootBullet
 * to run after 0.3 s and then every FireRate seconds. Once BulletNumOneFire bullets have been
 * spawned, Stop clears the flag and cancels the repeat, so a new burst can only start after the
 * current one ends.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Bullet;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.ModelView.Weapon;

namespace Assets.CustomAssets.Scripts.View.Weapon
{
    public class GunsView : ViewBase<GunsModelView>
    {
        [SerializeField]
        protected Transform ShootItem;

        protected override void Refresh(object dataChangedInfos = null)
        {
            Fire(ModelView.Target);
        }

        /// <summary>
        /// Each bullet is aimed at ModelView.Target as it stands on that tick.
        /// </summary>
        public void Fire(Unit target)
        {
            if (ModelView.IsShooting)
            {
                return;
            }
            ModelView.IsShooting = true;
            ModelView.CurShootCount = 0;
            InvokeRepeating("ShootBullet", 0.3f, ModelView.FireRate);
        }

        protected void ShootBullet()
        {
            // The count is checked before a bullet spawns. With BulletNumOneFire set to 3, ticks
            // one to three each fire a bullet and the fourth tick ends the burst.
            if (ModelView.CurShootCount >= ModelView.BulletNumOneFire)
            {
                Stop();
                return;
            }
            var aBullet = (SingleBulletModelView)Singleton<BulletPool>.Instance.SwapnBullet(ShootItem);
            aBullet.transform.position = transform.position;
            aBullet.SetHost(ModelView);
            if (ModelView.Target == null)
            {
                aBullet.SetTargetVec(ModelView.Host.transform.forward);
            }
            else
            {
                // Setting y to zero before normalising keeps the bullet level even when the target
                // stands higher or lower than the shoot point.
                Vector3 v = ModelView.Target.transform.position - ModelView.ShootPoint.position;
                v.y = 0;
                v = v.normalized;
                aBullet.SetTargetVec(v);
            }

            aBullet.SetData(null);
            ModelView.CurShootCount++;
        }

        public void Stop()
        {
            ModelView.IsShooting = false;
            CancelInvoke("ShootBullet");
        }

    }
}
