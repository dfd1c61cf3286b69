/*
 * Moves a straight bullet with a linear tween and returns it to the pool when the tween ends or
 * the bullet collides.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.Bullet;
using DG.Tweening;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Bullet
{
    public class SingleBulletView : BaseBulletView
    {
        private Vector3 _startVector3;
        private Tweener _tr;
        protected override void Refresh(object dataChangedInfos = null)
        {
            base.Refresh(dataChangedInfos);
            _startVector3 = transform.position;
            Vector3 pos = _startVector3 + ModelView.TargetPosition*ModelView.MaxDistance;
            float dis = Vector3.Distance(_startVector3, pos);
            // Duration is distance over Speed: a unit TargetPosition with MaxDistance 20 and Speed
            // 40 takes 0.5 s.
            _tr = transform.DOMove(pos, dis/ModelView.Speed);
            _tr.SetEase(Ease.Linear);
            _tr.OnComplete(OnMoveCom);
        }

        private void OnMoveCom()
        {
            GetComponent<TrailRenderer>().Clear();
            Singleton<BulletPool>.Instance.DisSwapnBullet(ModelView);
        }

        protected void OnCollisionEnter(Collision collision)
        {
            if (_tr!=null)
            {
                // Completing the tween jumps to its end and runs OnMoveCom, so the return to the
                // pool happens in one place.
                _tr.Complete();
            }
            else
            {
                OnMoveCom();
            }
        }
    }
}
