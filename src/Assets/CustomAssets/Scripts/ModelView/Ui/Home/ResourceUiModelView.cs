/*
 * Holds resource bar numbers for gold, oil, strength and two currencies as int properties; all but
 * StrengthMax can be assigned only inside this class.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.Home
{
    /// <summary>
    /// 资源条属性
    /// </summary>
    public class ResourceUiModelView : WindowModelViewBase
    {
        public ResourceUiModelView()
        {
            
        }

        public int GoldValue { get; private set; }

        public int GoldMax { get; private set; }

        public int OilValue { get; private set; }

        public int OilMax { get; private set; }

        public int StrengthValue { get; private set; }

        /// <summary>
        /// Settable from outside, unlike the other values.
        /// </summary>
        public int StrengthMax { get; set; }

        public int GameCurrencyValue { get; private set; }

        public int RechargeCurrencyValue { get; private set; }
    }
}
