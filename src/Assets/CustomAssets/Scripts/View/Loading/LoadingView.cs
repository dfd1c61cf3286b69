/*
 * Shows loading progress as a slider with percent text, plus a hint line. The static setters act
 * on the single instance through Instance, so callers such as Loading need no reference. The hint
 * and percent visibility also follow LoadingModelView events while the view is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.Foundation.ModelView;

namespace Assets.CustomAssets.Scripts.View.Loading
{
    public class LoadingView : ShowableViewSingletonBase<LoadingModelView>
    {
        [SerializeField] protected Slider Slider;
        [SerializeField] protected Text PercentText;
        [SerializeField] protected Text HintText;
        [SerializeField] protected Slider DownLoadSlider;
        [SerializeField] protected Text DownLoadValueText;

        /// <summary>
        /// Casts the base singleton to this type. The static setters need the scene to have created
        /// the instance first.
        /// </summary>
        private static LoadingView LoadingViewInstance => (LoadingView)Instance;

        protected override void OnEnable()
        {
            base.OnEnable();
            // Clears any hint left from an earlier showing.
            LoadingViewInstance.HintText.text = string.Empty;
            LoadingModelView.OnPercentVisibleChange += OnPercentVisibleChange;
            LoadingModelView.OnHintChange += OnHintChange;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            LoadingModelView.OnPercentVisibleChange -= OnPercentVisibleChange;
            LoadingModelView.OnHintChange -= OnHintChange;
        }

        private void OnHintChange(string hint)
        {
            LoadingViewInstance.HintText.text = hint;
        }

        private void OnPercentVisibleChange(bool visible)
        {
            SetPercentTextVisible(visible);
        }

        public static void SetValue(float value)
        {
            LoadingViewInstance.Slider.value = value;
            // The percent is truncated, not rounded: a value of 0.456 sets the slider to 0.456 and
            // shows "45%".
            LoadingViewInstance.PercentText.text = ((int)(value * 100f)) + "%";
        }

        public static void SetHint(string value)
        {
            LoadingViewInstance.HintText.text = value;
        }

        public static void SetPercentTextVisible(bool visible)
        {
            LoadingViewInstance.PercentText.gameObject.SetActive(visible);
        }

        public static void SetDownLoadValue(long currentValue, long allValue)
        {
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
        }
    }
}
