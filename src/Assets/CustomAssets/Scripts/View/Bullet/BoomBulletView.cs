/*
 * Bullet view whose Refresh only calls the empty base Refresh, so it adds no behavior.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.Bullet;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Bullet
{
    public class BoomBulletView : BaseBulletView
    {
        protected override void Refresh(object dataChangedInfos = null)
        {
            base.Refresh(dataChangedInfos);
        }
    }
}
