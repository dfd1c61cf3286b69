/*
 * Popup that asks the player to confirm a diamond payment. Refresh writes the content, button
 * text, remaining time, optional resource amount and diamond count from ModelView.Params. While
 * Params.EndTime is positive, Update recomputes the remaining seconds every frame and converts
 * them to a diamond cost through exchange entry 5. It closes the window once the time runs out.
 * Confirming closes the window and then posts Params.YesAction, while the close button only
 * closes.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.ModelView.Ui.UseDiamondModelView;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.UseDiamondView
{
    public class UseDiamondView : Window<UseDiamondModelView>
    {
        [SerializeField] protected Text ContentText;

        [SerializeField] protected Button YesButton;
        
        [SerializeField] protected Text YesText;

        [SerializeField] protected Button CloseButton;

        [SerializeField] protected Text TimeText;

        [SerializeField] protected Text ResourceText;

        [SerializeField] protected Image ResourceIcon;

        [SerializeField] protected Text ResourceValueText;

        [SerializeField] protected Text DiamondText;

        protected override void Refresh(object dataChangedInfos = null)
        {
            ContentText.text = ModelView.Params.ContentText;
            YesText.text = ModelView.Params.YesText;

            if (ModelView.Params.EndTime > 0)
            {
                // The time difference is divided by 1000 to get whole seconds, so 90000 becomes 90
                // before formatting.
                TimeText.text = LangUtil.GetString("UI_Message_Text_Hcbuyqueuevalue") +
                    Utility.FormatTimeFromSeconds((int)(ModelView.Params.EndTime - Utility.GetServerTime()) / 1000);
            }

            // Without a resource, the icon is hidden and both resource texts are cleared so no
            // prefab text remains.
            if (ModelView.Params.ResourceType != ResourceType.None)
            {
                ResourceIcon.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(CODUtil.GetResIconByType(ModelView.Params.ResourceType));
                ResourceValueText.text = CommonUtils.Num_CMD(ModelView.Params.ResourceValue);
                ResourceText.text = LangUtil.GetString("UI_Message_Text_Hcbuyresvalue");
            }
            else
            {
                ResourceIcon.gameObject.SetActive(false);
                ResourceText.text = string.Empty;
                ResourceValueText.text = string.Empty;
            }

            if (ModelView.Params.Diamond > 0)
            {
                DiamondText.text = CommonUtils.Num_CMD(ModelView.Params.Diamond);
            }
        }

        protected void OnEnable()
        {
            YesButton.onClick.AddListener(YesButtonClick);
            CloseButton.onClick.AddListener(CloseButtonClick);
        }

        protected void OnDisable()
        {
            YesButton.onClick.RemoveListener(YesButtonClick);
            CloseButton.onClick.RemoveListener(CloseButtonClick);
        }

        protected void Update()
        {
            if (ModelView.Params.EndTime > 0)
            {
                // Looked up every frame. If the entry is missing, DiamondText keeps the value
                // Refresh set while the timer still updates.
                var exchange = Singleton<GdsManager>.Instance.GetGds<GdsExchange>().GetItemById(5);

                var time = (int) (ModelView.Params.EndTime - Utility.GetServerTime()) / 1000;

                if (time > 0)
                {
                    if (exchange != null)
                        DiamondText.text = CommonUtils.Num_CMD(Mathf.CeilToInt((time * 1.0f / exchange.Exchange_ * 1.0f)));

                    TimeText.text = LangUtil.GetString("UI_Message_Text_Hcbuyqueuevalue") +
                        Utility.FormatTimeFromSeconds(time);
                }
                else
                {
                    // When the remaining time reaches zero, the window closes without running
                    // YesAction.
                    Close(WindowAni.CloseAniNone);
                }
            }
        }

        private void YesButtonClick()
        {
            Close(WindowAni.CloseAniNone);
            Utility.SafePostEvent(ModelView.Params.YesAction);
        }

        private void CloseButtonClick()
        {
            Close(WindowAni.CloseAniNone);
        }
    }
}
