/*
 * Window data for the resource field list: SetData takes the player's field dictionary keyed by
 * tile coordinate, and each ResFieldListUpdate posts a data-change event while the window is
 * enabled.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using System.Collections.Generic;
using UFramework;
using Assets.CustomAssets.Scripts.Model.Player;


namespace Assets.CustomAssets.Scripts.ModelView.Ui.BuildArea
{
    public class ResFieldListModelView : WindowModelViewBase
    {
        public Dictionary<TileCoordinate, ResourceFieldListMsg>  ListData { get; private set; }
        public override void SetData(object param)
        {
            // param is ignored; ListData refers to the same dictionary object as PlayerData, so
            // changes made to it in place are visible here.
            ListData = NoObjSingleton<PlayerData>.Instance.ResFiledList;
            SafePostDataChangeEvent();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // The event is static, so this subscription must be removed in OnDisable.
            PlayerData.ResFieldListUpdate += SafePostDataChangeEvent;
        }

        protected void OnDisable()
        {
            PlayerData.ResFieldListUpdate -= SafePostDataChangeEvent;
        }
    }
}
