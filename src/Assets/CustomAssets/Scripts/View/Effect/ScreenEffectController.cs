/*
 * Turns a blue mask screen effect on and off and broadcasts each change through two static events
 * that other components subscribe to. Opening the mask enables the effect camera and the
 * BlueMaskPostEffect on the main camera, and hides the Enemy layer from the main camera. Closing
 * it reverses each of those steps. LateUpdate polls the bullet camera every frame. While the mask
 * is open, the bullet camera switching on raises the close event and switching off raises the open
 * event again, and neither case touches the cameras. OnEnable must have cached the post effect
 * before OpenBlueMask or CloseBlueMask runs.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class ScreenEffectController : Singleton<ScreenEffectController>
    {
        public static System.Action OpenBlueMaskAction;
        public static System.Action CloseBlueMaskAction;

        [SerializeField] protected Camera MainCamera;
        [SerializeField] protected Camera EffectCamera;
        [SerializeField] protected Camera BulletCamera;

        private BlueMaskPostEffect _blueMaskPostEffect;
        private const string _emenyLayerName = "Enemy";
        private bool _bulletCameraIsOn;
        private bool _isOpenEffectCamera;

        public bool BulletCameraIsOn
        {
            get { return _bulletCameraIsOn; }
            // The setter reacts only to real changes, so LateUpdate can assign every frame and
            // OnBulletCameraChanged still runs once per on/off switch.
            set
            {
                if (_bulletCameraIsOn == value)
                {
                    return;
                }

                _bulletCameraIsOn = value;
                OnBulletCameraChanged(_bulletCameraIsOn);
            }
        }

        public void OpenBlueMask()
        {
            _isOpenEffectCamera = true;
            EffectCamera.gameObject.SetActive(true);
            _blueMaskPostEffect.enabled = true;
            // Clearing the Enemy layer bit stops the main camera drawing that layer while the mask
            // is on; CloseBlueMask sets the same bit again.
            MainCamera.cullingMask &= ~(1 << LayerMask.NameToLayer(_emenyLayerName));
            OpenAction();
        }

        public void CloseBlueMask()
        {
            _isOpenEffectCamera = false;
            EffectCamera.gameObject.SetActive(false);
            _blueMaskPostEffect.enabled = false;
            MainCamera.cullingMask |= (1 << LayerMask.NameToLayer(_emenyLayerName));
            CloseAction();
        }

        protected override void Awake()
        {
        }

        protected void OnEnable()
        {
            if (_blueMaskPostEffect == null)
            {
                _blueMaskPostEffect = MainCamera.GetComponent<BlueMaskPostEffect>();
            }
        }

        protected void LateUpdate()
        {
            BulletCameraIsOn = BulletCamera.enabled;
        }

        private void OpenAction()
        {
            Utility.SafePostEvent(OpenBlueMaskAction);
        }

        private void CloseAction()
        {
            Utility.SafePostEvent(CloseBlueMaskAction);
        }

        private void OnBulletCameraChanged(bool cameraIsOn)
        {
            if (!_isOpenEffectCamera)
            {
                return;
            }

            if (cameraIsOn)
            {
                CloseAction();
            }
            else
            {
                OpenAction();
            }
        }
    }
}
