/*
 * Shows the player's resource bars and redraws all of them from PlayerData whenever Refresh runs
 * or the static PlayerData.ResourceUpdate event fires while the view is enabled. Capped resources
 * (can, steel, oil, population and point) get a current value, a maximum and a ResourceType, while
 * the two currencies get only a value. The two buy buttons only write a log line.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui.Home;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;
using Bounds = UnityEngine.Bounds;
using Object = UnityEngine.Object;

namespace Assets.CustomAssets.Scripts.View.Ui.Home
{
    public class ResourceUiView : Window<ResourceUiModelView>
    {
       
        [SerializeField]
        protected ResourceBarItem CanResourceBarItem;
        [SerializeField]
        protected ResourceBarItem SteelResourceBarItem;
        [SerializeField]
        protected ResourceBarItem OilResourceBarItem;

        //人口
        [SerializeField]
        protected ResourceBarItem PopulationResourceBarItem;
        //活力
        [SerializeField]
        protected ResourceBarItem StrengthResourceBarItem;
        [SerializeField]
        protected ResourceBarItem GameCurrencyResourceBarItem;
        [SerializeField]
        protected ResourceBarItem RechargeCurrencyResourceBarItem;
        [SerializeField]
        protected Button BuyStrengthButton;
        [SerializeField]
        protected Button BuyDiamondButton;

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable means a disabled view does not redraw,
        /// and the static event does not keep a reference to it.
        /// </summary>
        protected void OnEnable()
        {
            BuyStrengthButton.onClick.AddListener(OnBuyStrengthButtonClick);
            BuyDiamondButton.onClick.AddListener(OnBuyDiamondButtonClick);
            PlayerData.ResourceUpdate += ResourceUpdate;
        }

        protected void OnDisable()
        {
            BuyStrengthButton.onClick.RemoveListener(OnBuyStrengthButtonClick);
            BuyDiamondButton.onClick.RemoveListener(OnBuyDiamondButtonClick);
            PlayerData.ResourceUpdate -= ResourceUpdate;
        }

        /// <summary>
        /// Adapts the parameterless PlayerData event to Refresh, whose change info defaults to
        /// null, so every bar is redrawn.
        /// </summary>
        private void ResourceUpdate()
        {
            Refresh();
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
            CanResourceBarItem.SetMaxAndCurrentValue(NoObjSingleton<PlayerData>.Instance.Can,NoObjSingleton<PlayerData>.Instance.CanMax,ResourceType.Can);
            SteelResourceBarItem.SetMaxAndCurrentValue(NoObjSingleton<PlayerData>.Instance.Steel, NoObjSingleton<PlayerData>.Instance.SteelMax,ResourceType.Steel);
            OilResourceBarItem.SetMaxAndCurrentValue(NoObjSingleton<PlayerData>.Instance.Oil, NoObjSingleton<PlayerData>.Instance.OilMax,ResourceType.Oil);

            PopulationResourceBarItem.SetMaxAndCurrentValue(NoObjSingleton<PlayerData>.Instance.Population, NoObjSingleton<PlayerData>.Instance.PopulationMax, ResourceType.Population);
            // The strength bar is fed from PlayerData.Point and PointMax, tagged
            // ResourceType.Point.
            StrengthResourceBarItem.SetMaxAndCurrentValue(NoObjSingleton<PlayerData>.Instance.Point, NoObjSingleton<PlayerData>.Instance.PointMax, ResourceType.Point);
            // The currencies have no cap, so SetValue is used instead of SetMaxAndCurrentValue.
            GameCurrencyResourceBarItem.SetValue(NoObjSingleton<PlayerData>.Instance.GameCurrency);
            RechargeCurrencyResourceBarItem.SetValue(NoObjSingleton<PlayerData>.Instance.RechargeCurrency);
        }

        private static void OnBuyDiamondButtonClick()
        {
            Debug.Log("OnBuyDiamondButtonClick");

        }

        private static void OnBuyStrengthButtonClick()
        {
             Debug.Log("OnBuyStrengthButtonClick");
        }
    }
}
