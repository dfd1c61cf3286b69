/*
 * Connects the mobile sniper controls to an FPSController and a GunHanddle supplied through
 * SetFPSAndGun. Joystick moves aim, a button shoots, and toggles set the zoom, a thermal screen
 * effect and a held-breath mode. OnEnable wires the listeners and shows SnipeUI, and OnDisable
 * removes them and hides it. The held-breath mode is a state machine in _barState that drains and
 * refills BrithImg.fillAmount with DOTween tweens, calling Holdbreath with SmallBrithNum, 0 or
 * BigBrithNum as it moves between states.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.Effect;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Snipe
{
    /// <summary>
    /// 狙击枪输入处理移动端
    /// </summary>
    public class SniperInputControllerMobile: MonoBehaviour
    {
        #region fields

        [SerializeField] protected ETCJoystick EtcJoystick;
        [SerializeField] protected Button TouchShoot;
        [SerializeField] protected Toggle BrithBtn;
        [SerializeField] protected Toggle FovToggle;
        [SerializeField] protected Text FovText;
        [SerializeField] protected Image BrithImg;
        [SerializeField] protected GameObject SnipeUI;
        [SerializeField] protected Toggle ThermalnductionToggle;
        private GunHanddle gunHanddle = null;
        private FPSController FPSmotor;
        private Vector2 MovePosition;
        [SerializeField] protected float FieldViewValue;
        private float _passedTime;

        [SerializeField] protected float BrithUseTime = 6;
        [SerializeField] protected float BrithResetTime = 3;
        /// <summary>
        /// 1 means ready, or refilling after a cancel. 2 means breath is held and the bar drains. 3
        /// means the bar emptied, and the toggle is refused until the full refill ends in
        /// BrithFull.
        /// </summary>
        private int _barState = 1;
        /// <summary>
        /// The single running fill tween; it is killed before another starts, so a drain and a
        /// refill never run together.
        /// </summary>
        private Tweener _currentTween = null;
        [SerializeField] protected float TouchSensMult = 0.05f;
        [SerializeField] protected float SmallBrithNum = 1;
        [SerializeField] protected float BigBrithNum = 3.5f;
        public void SetFPSAndGun(FPSController Fps, GunHanddle gun)
        {
            gunHanddle = gun;
            FPSmotor = Fps;
            if (FPSmotor != null)
            {
                // Applies SmallBrithNum as soon as the controller is given.
                FPSmotor.Holdbreath(SmallBrithNum);
            }
        }
        #endregion

        protected void OnDisable()
        {
            ThermalnductionToggle.onValueChanged.RemoveListener(OnThermalnductionToggle);
            SnipeUI.SetActive(false);
            TouchShoot.onClick.RemoveListener(OnShootClick);
            BrithBtn.onValueChanged.RemoveListener(OnBrithClick);
            EtcJoystick.onMove.RemoveListener(OnEtcMove);
            AS_ActionCamera.CameraChange -= CameraChange;
            FovToggle.onValueChanged.RemoveListener(OnFovToggle);
        }

        protected void OnEnable()
        {
            ThermalnductionToggle.onValueChanged.AddListener(OnThermalnductionToggle);
            SnipeUI.SetActive(true);
            TouchShoot.onClick.AddListener(OnShootClick);
            BrithBtn.onValueChanged.AddListener(OnBrithClick);
            EtcJoystick.onMove.AddListener(OnEtcMove);
            AS_ActionCamera.CameraChange += CameraChange;
            FovToggle.onValueChanged.AddListener(OnFovToggle);
        }

        private void OnEtcMove(Vector2 moveVec)
        {
            if (gunHanddle !=null&& FPSmotor != null && gunHanddle.CurrentGun != null )
            {
                MovePosition = new Vector2(moveVec.x, moveVec.y);
                // Joystick input is scaled by TouchSensMult, so (1, 0.5) with 0.05 aims by (0.05,
                // 0.025). Nothing happens until a controller, a handler and a current gun all
                // exist.
                FPSmotor.Aim(MovePosition * TouchSensMult);
            }
        }

        private void OnShootClick()
        {
            // Shooting while breath is held ends the held-breath mode first.
            if (_barState == 2)
            {
                CancleBrith();
            }
            if (gunHanddle != null && gunHanddle.CurrentGun != null && gunHanddle.CurrentGun.gunState == EGunState.free)
            {
                gunHanddle.Shoot();
            }
        }

        private void CameraChange(bool value)
        {
            SnipeUI.SetActive(value);
        }

        private void OnBrithClick(bool isOn)
        {
            if (_barState == 3)
            {
                // This reset re-enters the handler with false, which hits the same branch and
                // returns.
                BrithBtn.isOn = false;
                return;
            }
            if (_currentTween != null)
            {
                _currentTween.Kill();
                _currentTween = null;
            }
            if (isOn)
            {
                _barState = 2;
                if (FPSmotor != null)
                {
                    FPSmotor.Holdbreath(0);
                }
                // Drain time is proportional to what is left, so fillAmount 0.5 with BrithUseTime
                // 6 empties in 3 seconds. Only a full drain reaches FocusRevert.
                float size = BrithImg.fillAmount * BrithUseTime;
                _currentTween = BrithImg.DOFillAmount(0, size);
                _currentTween.SetEase(Ease.Linear);
                _currentTween.OnComplete(FocusRevert);
            }
            else if (isOn == false)
            {
                CancleBrith();
            }
        }
        /// <summary>
        /// 热感应切换
        /// </summary>
        /// <param name="isOn"></param>
        private void OnThermalnductionToggle(bool isOn)
        {
            if (isOn == true)
            {
                Singleton<ScreenEffectController>.Instance.OpenBlueMask();
                // The thermal view turns the blue mask on and the Fisheye effect off; switching
                // back reverses both.
                Singleton<ScreenEffectController>.Instance.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Fisheye>().enabled = false;
                return;
            }
            Singleton<ScreenEffectController>.Instance.CloseBlueMask();
            Singleton<ScreenEffectController>.Instance.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Fisheye>().enabled = true;
        }
        #region CallBack
        private void CurrentDragEvent(float posx, float posy)
        {
            if (gunHanddle != null && FPSmotor != null && gunHanddle.CurrentGun != null )
            {
                MovePosition = new Vector2(posx, posy);
                FPSmotor.Aim(MovePosition * TouchSensMult);
            }
        }
        #endregion

        private void FocusRevert()
        {
            // State 3 is set before BrithBtn.isOn is cleared, so the callback raised by clearing
            // it returns early instead of cancelling and killing the refill tween started here.
            _barState = 3;
            // 恢复正常模式
            _currentTween = BrithImg.DOFillAmount(1, BrithResetTime);
            _currentTween.SetEase(Ease.Linear);
            _currentTween.OnComplete(BrithFull);
            FPSmotor.Holdbreath(BigBrithNum);
            BrithBtn.isOn = false;
            // Holdbreath goes to BigBrithNum now and back to SmallBrithNum 1.5 seconds later
            // through BigWaveBack.
            StartCoroutine(BigWaveBack());
        }
        private System.Collections.IEnumerator BigWaveBack()
        {
            yield return new WaitForSeconds(1.5f);
            FPSmotor.Holdbreath(SmallBrithNum);
        }
        private void BrithFull()
        {
            _barState = 1;
        }
        /// <summary>
        /// 取消呼吸
        /// </summary>
        private void CancleBrith()
        {
            _barState = 1;
            if (_currentTween != null)
            {
                _currentTween.Kill();
                _currentTween = null;
            }
            if (FPSmotor != null)
            {
                FPSmotor.Holdbreath(SmallBrithNum);
            }
            // Refill time is proportional to what is missing, so fillAmount 0.25 with
            // BrithResetTime 3 refills in 2.25 seconds. Unlike FocusRevert, state 1 allows a new
            // hold before the bar is full.
            float size = (1 - BrithImg.fillAmount) * BrithResetTime;
            _currentTween = BrithImg.DOFillAmount(1, size);
            _currentTween.SetEase(Ease.Linear);
            // If the toggle was on, this re-enters OnBrithClick with false, which kills the tween
            // above and runs CancleBrith once more at the same fill, leaving one refill tween.
            BrithBtn.isOn = false;
        }
        private void OnFovToggle(bool isOn)
        {
            if (isOn == true)
            {
                FovText.text = "x 1";
                // Each change finds a GunHanddle with FindObjectOfType. On shows x 1 and passes -1
                // to ZoomAdjust; off shows x 2 and passes 1.
                FindObjectOfType<GunHanddle>().ZoomAdjust(-1);
            }
            else
            {
                FovText.text = "x 2";
                FindObjectOfType<GunHanddle>().ZoomAdjust(1);
            }
        }
    }
}
