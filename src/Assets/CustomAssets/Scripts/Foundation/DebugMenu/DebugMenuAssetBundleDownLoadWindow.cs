/*
 * Switches a debug window between three panels (downloading, waiting and finished) with three
 * toggles. Each handler shows its own root and hides the other two. Listeners are added in
 * OnEnable and removed in OnDisable, so they are present only while the window is active and are
 * never doubled when it is re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
    public class DebugMenuAssetBundleDownLoadWindow : MonoBehaviour
    {
        [SerializeField]
        protected Toggle DownLoadingToggle;
        [SerializeField]
        protected Toggle WaitDownLoadToggle;
        [SerializeField]
        protected Toggle SuccessDownLoadToggle;

        [SerializeField]
        protected GameObject DownLoadingRoot;
        [SerializeField]
        protected GameObject WaitDownLoadRoot;
        [SerializeField]
        protected GameObject SuccessDownLoadRoot;

        protected void OnEnable()
        {
            // Adding listeners here pairs with the removals in OnDisable; adding them in Awake or
            // Start instead would leave them after disabling.
            DownLoadingToggle.onValueChanged.AddListener(OnDownLoadingToggle);
            WaitDownLoadToggle.onValueChanged.AddListener(OnWaitDownLoadToggle);
            SuccessDownLoadToggle.onValueChanged.AddListener(OnSuccessDownLoadToggle);
        }

        protected void OnDisable()
        {
            DownLoadingToggle.onValueChanged.RemoveListener(OnDownLoadingToggle);
            WaitDownLoadToggle.onValueChanged.RemoveListener(OnWaitDownLoadToggle);
            SuccessDownLoadToggle.onValueChanged.RemoveListener(OnSuccessDownLoadToggle);
        }

        private void OnDownLoadingToggle(bool isOn)
        {
            // Off events are ignored, so a panel switch comes only from the toggle that turns on,
            // and turning a toggle off alone leaves its panel visible.
            if (isOn)
            {
                DownLoadingRoot.SetActive(true);
                WaitDownLoadRoot.SetActive(false);
                SuccessDownLoadRoot.SetActive(false);
            }
        }

        private void OnWaitDownLoadToggle(bool isOn)
        {
            // Follows the same rule as the downloading toggle, with the waiting root as the only
            // one shown.
            if (isOn)
            {
                DownLoadingRoot.SetActive(false);
                WaitDownLoadRoot.SetActive(true);
                SuccessDownLoadRoot.SetActive(false);
            }
        }

        private void OnSuccessDownLoadToggle(bool isOn)
        {
            // Follows the same rule, with the finished root as the only one shown.
            if (isOn)
            {
                DownLoadingRoot.SetActive(false);
                WaitDownLoadRoot.SetActive(false);
                SuccessDownLoadRoot.SetActive(true);
            }
        }
    }
}
