/*
 * Fires a fan of BulletCount pooled bullets at the same moment, spread around the host's forward
 * direction and turning about its up axis. The shots are always aimed from the host's transform.
 * After firing, a coroutine keeps IsShooting true for ReloadTime seconds before Stop clears it,
 * which blocks refreshes from firing again during that time.
 */
using System.Collections;
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Bullet;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.ModelView.Weapon;

namespace Assets.CustomAssets.Scripts.View.Weapon
{
    public class ShotGunView : ViewBase<GunsModelView>
    {
        [SerializeField]
        protected Transform ShootItem;
        /// <summary>
        /// The angle, in degrees, of the outermost bullet on each side of the centre line.
        /// </summary>
        public float ShootAngle = 10;
        public int BulletCount = 3;
        public int ReloadTime = 3;


        public void Fire(Unit target)
        {
            if (ModelView.IsShooting)
            {
                return;
            }
            ModelView.IsShooting = true;
            ShootBullet();
        }

        public void Stop()
        {
            ModelView.IsShooting = false;
        }

        private void ShootBullet()
        {
            // An odd count fires one centre bullet plus Half bullets on each side, and an even
            // count has no centre bullet. For example, 3 bullets at ShootAngle 10 gives n=2,
            // Half=1 and step 10, so shots go at 0, +10 and -10 degrees. With 4 bullets, Half=2
            // and the step is 5, so shots go at ±5 and ±10.
            int m = BulletCount;
            bool isTwoParity = false;
            int n;
            if (m % 2 == 1)
            {
                isTwoParity = true;
                n = m - 1;
            }
            else
            {
                n = m;
            }
            int Half = n / 2;

            // When BulletCount is 0 or 1, Half is 0 and this division gives no usable step.
            // Neither side loop runs in that case, so only the centre bullet fires for a count of
            // 1, and nothing fires for a count of 0.
            float theAngle = ShootAngle / Half;

            if (isTwoParity)
            {
                var aBullet = (SingleBulletModelView)Singleton<BulletPool>.Instance.SwapnBullet(ShootItem);
                aBullet.transform.position = transform.position;
                aBullet.SetTargetVec(ModelView.Host.transform.forward);
                aBullet.SetHost(ModelView);
                aBullet.SetData(null);
            }

            // The i-th bullet on this side is rotated by i steps about the host's up axis,
            // starting from the outermost angle. The next loop mirrors it with negative angles.
            for (var i = Half; i > 0; --i)
            {
                var aBullet = (SingleBulletModelView)Singleton<BulletPool>.Instance.SwapnBullet(ShootItem);
                aBullet.transform.position = transform.position;
                aBullet.SetTargetVec(Quaternion.AngleAxis(theAngle * i, ModelView.Host.transform.up) * ModelView.Host.transform.forward);
                aBullet.SetHost(ModelView);
                aBullet.SetData(null);
            }
            for (var i = Half; i > 0; --i)
            {
                var aBullet = (SingleBulletModelView)Singleton<BulletPool>.Instance.SwapnBullet(ShootItem);
                aBullet.transform.position = transform.position;
                aBullet.SetTargetVec(Quaternion.AngleAxis(-theAngle * i, ModelView.Host.transform.up) * ModelView.Host.transform.forward);
                aBullet.SetHost(ModelView);
                aBullet.SetData(null);
            }
            // The reload timer starts only after every bullet in the fan has been spawned.
            StartCoroutine(ShootCountDown());
        }

        private IEnumerator ShootCountDown()
        {
            yield return new WaitForSeconds(ReloadTime);
            Stop();
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
            Fire(null);
        }

    }
}
