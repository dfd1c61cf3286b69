/*
 * Keeps a blob shadow projector on its grenade by moving this object to ModelView.Position on
 * every model-view refresh.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Effect;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class BlobShadowProjectorGrenadeView : ViewBase<BlobShadowProjectorGrenadeModelView>
    {
        protected override void Refresh(object dataChangedInfos = null)
        {
            transform.position = ModelView.Position;
        }
    }
}
