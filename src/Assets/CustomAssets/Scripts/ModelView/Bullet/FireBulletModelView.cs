/*
 * Projectile view whose SetData ignores its argument and takes no other action.
 */
namespace Assets.CustomAssets.Scripts.ModelView.Bullet
{
    /// <summary>
    /// 喷火的伤害子弹
    /// </summary>
    public class FireBulletModelView : BaseBulletModelView
    {
        public override void SetData(object data)
        {
        }
    }
}
