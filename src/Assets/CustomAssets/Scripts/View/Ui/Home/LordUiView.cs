/*
 * Copies the model view's level string and experience rate into the level text and the experience
 * slider each time Refresh runs.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui.Home;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Home
{
    public class LordUiView : ViewBase<LordUiModelView>
    {
        [SerializeField]
        protected Image IconImage;
        [SerializeField]
        protected Image RankImage;
        [SerializeField]
        protected Text VipText;
        [SerializeField]
        protected Text LevelText;
        [SerializeField]
        protected Slider ExpSlider;

        protected override void Refresh(object dataChangedInfos = null)
        {
            LevelText.text = ModelView.LevelString;
            // ExpRate goes straight into the slider, so its value is read against the slider's
            // configured minimum and maximum.
            ExpSlider.value = ModelView.ExpRate;
        }
    }
}
