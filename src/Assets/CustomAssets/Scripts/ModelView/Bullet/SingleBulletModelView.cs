/*
 * Projectile view whose SetData ignores the data and only calls SafePostDataChangeEvent.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Bullet
{
    public class SingleBulletModelView : BaseBulletModelView
    {
        public override void SetData(object data)
        {
            SafePostDataChangeEvent();
        }
    }
}
