/*
 * Base view for bullets bound to a BaseBulletModelView; its Refresh does nothing, leaving behavior
 * to subclasses.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Bullet;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Bullet
{
    public class BaseBulletView : ViewBase<BaseBulletModelView>
    {
        protected override void Refresh(object dataChangedInfos = null)
        {
        }
    }
}
