/*
 * Window data for one build region: SetData stores the region id and its Region record, and
 * data-change events are posted whenever player building data or queue info changes while the
 * window is enabled.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using UFramework;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.BuildArea
{
    public class BuildAreaModelView : WindowModelViewBase
    {
        public int RegionId;
        public Region RegionGdsData;

        public override void SetData(object param)
        {
            base.SetData(param);
            // The param must be a boxed int, otherwise the cast throws.
            RegionId = (int)param;
            RegionGdsData = Singleton<GdsManager>.Instance.GetGds<GdsRegion>().GetItemById(RegionId);

            SafePostDataChangeEvent();
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // These events are static, so each subscription here needs the matching removal in
            // OnDisable, or handlers keep firing for a disabled window.
            PlayerData.BuildingDataUpdateAction += RefreshData;
            QueueManager.OnQueueInfoChanged += SafePostDataChangeEvent;

        }
        protected void OnDisable()
        {
            PlayerData.BuildingDataUpdateAction -= RefreshData;
            QueueManager.OnQueueInfoChanged -= SafePostDataChangeEvent;
        }
        /// <summary>
        /// Adapts the BuildingMsg-taking event to SafePostDataChangeEvent; the message itself is
        /// not used.
        /// </summary>
        private void RefreshData(BuildingMsg buildingMsg)
        {
            SafePostDataChangeEvent();
        }
    }
}
