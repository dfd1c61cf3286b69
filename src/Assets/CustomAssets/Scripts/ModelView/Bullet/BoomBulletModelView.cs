/*
 * Projectile view whose SetData ignores its argument and does nothing.
 */
namespace Assets.CustomAssets.Scripts.ModelView.Bullet
{
    public class BoomBulletModelView : BaseBulletModelView
    {
        public override void SetData(object data)
        {
        }
    }
}
