/*
 * Stores the ProtoItem passed to SetData and posts a data-change event.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Com.Albetro.Cod.Protocol;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    public class ResourceUseModelView : WindowModelViewBase
    {
        public ProtoItem CurrentItem;

        public override void SetData(object param)
        {
            base.SetData(param);
            // A param of another type throws; a null param leaves CurrentItem null.
            CurrentItem = (ProtoItem)param;
            SafePostDataChangeEvent();
        }

    }
}
