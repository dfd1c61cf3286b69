/*
 * Main city UI view that, while enabled, answers each QueueManager queue change by calling
 * SafePostDataChangeEvent.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.Home
{
    /// <summary>
    ///     主城UI
    /// </summary>
    public class HomeUiModelView : WindowModelViewBase
    {
        public HomeUiModelView()
        {
           
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // The event is static, so this handler is removed again in OnDisable.
            QueueManager.OnQueueInfoChanged += OnQueInfoChange;
        }

        protected void OnDisable()
        {
            QueueManager.OnQueueInfoChanged -= OnQueInfoChange;
        }

        private void OnQueInfoChange()
        {
            SafePostDataChangeEvent();
        }
    }
}
