/*
 * Mobile sniper controls. DragHandle joystick output goes to FPSController.Aim, the shoot button
 * goes to GunHanddle.Shoot, and a toggle drives a hold-breath gauge drawn as BrithImg's fill,
 * animated by DOTween. _barState follows the breath cycle: the gauge drains while held, and a full
 * drain forces a recovery phase until it refills. Holdbreath gets 0 while breath is held,
 * BigBrithNum for 1.5 seconds after an exhaust, and SmallBrithNum otherwise. Listeners are added
 * in OnEnable and removed in OnDisable, and SetFPSAndGun supplies the controller and gun that the
 * handlers use.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.Effect;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.AdvancedSniperStarterKit.SniperGame.FPSplayer.Scripts {
	
	public class SniperInputControllerMobile : MonoBehaviour {
        [SerializeField] protected DragHandle     TouchAim           = null;
        [SerializeField] protected Button         TouchShoot         = null;
        [SerializeField] protected float          BrithUseTime       = 6;
        [SerializeField] protected float          BrithResetTime     = 3;
        [SerializeField] protected Toggle         BrithBtn           = null;
        [SerializeField] protected Image          BrithImg           = null;
        [SerializeField] protected GameObject     SnipeUI            = null;
        [SerializeField] protected Toggle         ThermalnductionToggle = null;
        /// <summary>
        /// Joystick values in -1..1 are scaled by this before Aim; for example, 0.6 becomes 0.03
        /// with the default.
        /// </summary>
        [SerializeField] protected float          TouchSensMult       = 0.05f;
        [SerializeField] protected float          SmallBrithNum = 1f;
        [SerializeField] protected float          BigBrithNum   = 3.5f;

        private GunHanddle  gunHanddle;
        private FPSController  FPSmotor;
        private Vector2 MovePosition;
        private int     _barState    = 1;
        private float   _passedTime  = 0;

        //_barState 1 can be used 2 useing 3waitforman
        private Tweener _currentTween = null;

        /// <summary>
        /// Applies the baseline SmallBrithNum sway right away. If Fps is null, it is only stored.
        /// </summary>
        public void SetFPSAndGun(FPSController Fps,  GunHanddle gun) {
            gunHanddle = gun;
            FPSmotor = Fps;
            if (FPSmotor != null) {
                FPSmotor.Holdbreath(SmallBrithNum);
            }
        }

        protected void OnDisable() {
            ThermalnductionToggle.onValueChanged.RemoveListener(OnThermalnductionToggle);
            SnipeUI.SetActive(false);
            TouchShoot.onClick.RemoveListener(OnShootClick);
            BrithBtn.onValueChanged.RemoveListener(OnBrithClick);

            // Clearing the callback stops DragHandle.Update from moving the handle or reporting
            // while this component is disabled.
            TouchAim.CurrentStateAct = null;
            AS_ActionCamera.CameraChange -= CameraChange;
        }

        protected void OnEnable() {
            ThermalnductionToggle.onValueChanged.AddListener(OnThermalnductionToggle);
            SnipeUI.SetActive(true);
            TouchShoot.onClick.AddListener(OnShootClick);
            BrithBtn.onValueChanged.AddListener(OnBrithClick);

            TouchAim.CurrentStateAct = CurrentDragEvent;
            AS_ActionCamera.CameraChange += CameraChange;
        }

        private void OnShootClick() {
            // Firing while breath is held ends the hold, and the gauge starts refilling from its
            // current level.
            if (_barState == 2) {
                CancleBrith();
            }

            // A shot is fired only when the current gun is in the Reloaded state.
            if (gunHanddle != null && gunHanddle.CurrentGun != null && gunHanddle.CurrentGun.gunState == GunState.Reloaded) {
                gunHanddle.Shoot();
            }
        }

        private void CameraChange(bool value) {
            SnipeUI.SetActive(value);
        }

        private void OnBrithClick(bool isOn) {
            if (_barState == 3) {
                // Assigning isOn raises onValueChanged again with false, and that call also
                // returns here because the state is still 3.
                BrithBtn.isOn = false;
                return;
            }

            // Kills any running drain or refill, so only one tween drives the fill at a time. Kill
            // does not run OnComplete, so a cancelled drain never reaches FocusRevert.
            if (_currentTween != null) {
                _currentTween.Kill();
                _currentTween = null;
            }

            if (isOn) {
                _barState = 2;
                if (FPSmotor != null) {
                    FPSmotor.Holdbreath(0);
                }

                // Drain time scales with the remaining fill: at fill 0.5 with BrithUseTime 6 it is
                // 3 seconds. The linear ease keeps the rate at 1/6 of the bar per second.
                float useTime = BrithImg.fillAmount * BrithUseTime;
                _currentTween = BrithImg.DOFillAmount(0, useTime);
                _currentTween.SetEase(Ease.Linear);
                _currentTween.OnComplete(FocusRevert);
            } else {
                CancleBrith();
            }
        }

        private void OnThermalnductionToggle(bool isON) {
            if (isON) {
                Singleton<ScreenEffectController>.Instance.OpenBlueMask();
            } else {
                Singleton<ScreenEffectController>.Instance.CloseBlueMask();
            }
        }

        private void CurrentDragEvent(float posx, float posy) {
            if(gunHanddle != null && FPSmotor != null && gunHanddle.CurrentGun != null) {
                MovePosition = new Vector2(posx, posy);
                FPSmotor.Aim(MovePosition * TouchSensMult);
            }
        }

        private void FocusRevert() {
            // Entering state 3 before isOn is set below matters. The resulting OnBrithClick(false)
            // then returns early instead of running CancleBrith and killing this refill tween.
            _barState = 3;
            _currentTween = BrithImg.DOFillAmount(1, BrithResetTime);
            _currentTween.SetEase(Ease.Linear);
            _currentTween.OnComplete(BrithFull);
            FPSmotor.Holdbreath(BigBrithNum);
            BrithBtn.isOn = false;
            // BigWaveBack lowers the sway from BigBrithNum to SmallBrithNum after 1.5 seconds.
            StartCoroutine(BigWaveBack());
        }

        private System.Collections.IEnumerator BigWaveBack()
        {
            yield return new WaitForSeconds(1.5f);
            FPSmotor.Holdbreath(SmallBrithNum);
        }

        private void BrithFull() {
            // Runs only when the recovery refill completes. A cancelled hold returns to state 1
            // immediately in CancleBrith.
            _barState = 1;
        }

        private void CancleBrith() {
            _barState = 1;
            if (_currentTween != null) {
                _currentTween.Kill();
                _currentTween = null;
            }

            if (FPSmotor != null) {
                FPSmotor.Holdbreath(SmallBrithNum);
            }

            // Refill time scales with the missing fill: at fill 0.4 with BrithResetTime 3 it is
            // 1.8 seconds. No OnComplete is attached because the state is already 1.
            float resetTime = (1 - BrithImg.fillAmount) * BrithResetTime;
            _currentTween = BrithImg.DOFillAmount(1, resetTime);
            _currentTween.SetEase(Ease.Linear);
            // If the toggle was still on (the shoot path), this re-enters OnBrithClick(false).
            // That call kills the refill tween just made and runs CancleBrith again, which leaves
            // an equivalent refill tween.
            BrithBtn.isOn = false;
        }
    }
}
