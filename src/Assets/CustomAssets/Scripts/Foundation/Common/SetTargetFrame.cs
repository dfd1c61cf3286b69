/*
 * Singleton component that sets Application.targetFrameRate to its Inspector TargetFrame, 30 by
 * default, in Awake. The context-menu command reapplies that value, and RefreshFrame sets any rate
 * directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public class SetTargetFrame : Singleton<SetTargetFrame>
    {
        [SerializeField]
        protected int TargetFrame = 30;

        [ContextMenu("Refresh To Target Frame")]
        public void RefreshToTargetFrame()
        {
            RefreshFrame(TargetFrame);
        }

        public static void RefreshFrame(int targetFrame)
        {
            Application.targetFrameRate = targetFrame;
        }

        protected override void Awake()
        {
            // base.Awake marks the root hierarchy to persist across scene loads before the rate is
            // set.
            base.Awake();
            RefreshToTargetFrame();
        }
    }
}
