/*
 * Stores the ItemSpeedOpen passed to SetData and posts a data-change event.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    public class ItemSpeedUpModelView : WindowModelViewBase
    {
        public ItemSpeedOpen CurrentData;

        public override void SetData(object param)
        {
            base.SetData(param);
            // A param of another type throws; a null param leaves CurrentData null.
            CurrentData = (ItemSpeedOpen)param;
            SafePostDataChangeEvent();
        }
    }
}
