/*
 * Wires two UI buttons to the shared ScreenEffectController, one opening the blue mask and one
 * closing it. Listeners are added in OnEnable and removed in OnDisable, so a disabled view leaves
 * no handlers on the buttons.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class ShootingControllerScreenView : MonoBehaviour
    {
        [SerializeField] protected Button PostEffectButton;
        [SerializeField] protected Button ClosePostEffectButton;

        protected void OnEnable()
        {
            PostEffectButton.onClick.AddListener(OnPostEffectButton);
            ClosePostEffectButton.onClick.AddListener(OnClosePostEffectButton);
        }

        protected void OnDisable()
        {
            PostEffectButton.onClick.RemoveListener(OnPostEffectButton);
            ClosePostEffectButton.onClick.RemoveListener(OnClosePostEffectButton);
        }

        private void OnPostEffectButton()
        {
            ScreenEffectController.Instance.OpenBlueMask();
        }

        private void OnClosePostEffectButton()
        {
            ScreenEffectController.Instance.CloseBlueMask();
        }
    }
}
