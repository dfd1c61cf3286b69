/*
 * Stores which resource type the window shows and posts a data-change event when SetData sets it.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    public class ResourceModelView : WindowModelViewBase
    {
        /// <summary>
        /// Can is only the default until SetData runs.
        /// </summary>
        public ResourceType CurrentShowType = ResourceType.Can;

        public override void SetData(object param)
        {
            base.SetData(param);
            // The param must be a boxed ResourceType; a null param throws when unboxed.
            CurrentShowType = (ResourceType)param;
            SafePostDataChangeEvent();
        }
    }
}
