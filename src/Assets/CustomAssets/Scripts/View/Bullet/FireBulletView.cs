/*
 * Bullet view that inherits the base view unchanged; its override just forwards to the empty base
 * Refresh.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.Ui;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Bullet
{
    public class FireBulletView : BaseBulletView
    {
        protected override void Refresh(object dataChangedInfos = null)
        {
            base.Refresh(dataChangedInfos);
        }
    }
}
