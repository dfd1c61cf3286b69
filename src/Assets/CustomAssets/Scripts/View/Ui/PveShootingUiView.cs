/*
 * Drives the PvE shooting HUD during a battle. It binds the gun cells found under GunParemtToggle
 * to this window's model view and turns presses on the three gun buttons into a gun choice plus a
 * held fire flag. Each frame, Update turns that flag into start or stop calls on a particle bullet
 * view that is created on first use. Pointer input arrives through static PointerResponser events
 * that every responser shares, so each handler filters by sender, and OnEnable and OnDisable must
 * add and remove the same handlers as a pair. A virtual joystick knob is clamped to JoyRadius,
 * joystick axes go to a MoveWithJoystick found in the scene, and an alpha group shown on
 * non-howitzer aimed shots fades out.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.CameraView;
using Assets.CustomAssets.Scripts.View.Effect;
using Assets.CustomAssets.Scripts.View.UiManager;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
	public class PveShootingUiView : Foundation.ModelView.Window<PveShootingUiModelView>
    {
        [SerializeField]protected Transform GunParemtToggle;
        [SerializeField]protected PointerResponser FireButton;
        [SerializeField] protected PointerResponser JoystickPointerResponser;
        [SerializeField] protected RectTransform JoystickBackRectTransform;
        [SerializeField] protected RectTransform JoystickRectTransform;
        [SerializeField] protected ETCJoystick EtcJoystick;
        [SerializeField]protected ParticleBulletView ParticleBulletView;
        [SerializeField]protected Button MapButton;
        [SerializeField]protected Button ReturnButton;
        [SerializeField]protected Text TimeText;
        [SerializeField]
        protected float JoyRadius = 0;//Joystick半径
        [SerializeField]protected GameObject MachineGunShootIcon;
        [SerializeField] protected GameObject HowitzerShootIcon;
        [SerializeField] protected GameObject CannonShootIcon;
        [SerializeField] protected GameObject MachineGunAimIcon;
        [SerializeField] protected GameObject HowitzerAimIcon;
        [SerializeField] protected GameObject CannonAimIcon;
        [SerializeField] protected PointerResponser MachineGunButton;
        [SerializeField] protected PointerResponser CannonButton;
        [SerializeField] protected PointerResponser HowitzerButton;
        /// <summary>
        /// Set to full alpha by ShootAimEnemy and faded back down by Update.
        /// </summary>
        [SerializeField] protected CanvasGroup _alphaGroup;

        /// <summary>
        /// A model change only re-syncs the gun icons; Update handles the firing state on its own.
        /// </summary>
        protected override void Refresh(object dataChangedInfos = null)
        {
            RefreshAimIcon();
        }
        /// <summary>
        /// Unity runs Awake before OnEnable, so the battle clock has started and the guide id is
        /// set before any handlers are wired.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            _moveWithJoystick = FindObjectOfType<MoveWithJoystick>();
            NoObjSingleton<BattleData>.Instance.TimeStart();
            Singleton<GuideManager>.Instance.SetPveId(2);
        }

        /// <summary>
        /// The full battle time is shown at once, because BattleTimeEvent only updates the text
        /// when BattleData raises it. InitGunList runs last so that ModelView has a current cell
        /// before Update reads it.
        /// </summary>
        protected void OnEnable()
        {
            BattleTimeEvent(NoObjSingleton<BattleData>.Instance.BattleTotalTime);
            // These PointerResponser events are static, so every responser in the scene raises
            // them; the handlers compare the sender with their own buttons.
            PointerResponser.PointerDownEvent += OnFireButtonPointDown;
            PointerResponser.PointerUpEvent += OnFireButtonPointUp;
            PointerResponser.BeginDragEvent += OnBeginDragJoystick;
            PointerResponser.DragEvent += OnDragJoystick;
            PointerResponser.EndDragEvent += OnEndDragJoystick;
            PointerResponser.PointerDownEvent += OnPointerDownJoystick;
            PointerResponser.PointerUpEvent += OnPointerUpJoystick;
            EtcJoystick.onMove.AddListener(OnEtcJoystick);
            MapButton.onClick.AddListener(OnMapButton);
            ReturnButton.onClick.AddListener(OnReturnButton);
            BattleData.BattleTimeEvent += BattleTimeEvent;
            PveShootingCellModelView.OnDisabelGunEvent += OnGunStateChange;
            ParticleBulletCellView.OnShootAimEnemyAction += ShootAimEnemy;
            InitGunList();
        }

        /// <summary>
        /// Every subscription from OnEnable is undone here; the static events would otherwise keep
        /// calling this view while it is disabled. The cell bindings made by InitGunList are not
        /// undone.
        /// </summary>
        protected void OnDisable()
        {
            PointerResponser.PointerDownEvent -= OnFireButtonPointDown;
            PointerResponser.PointerUpEvent -= OnFireButtonPointUp;
            PointerResponser.BeginDragEvent -= OnBeginDragJoystick;
            PointerResponser.DragEvent -= OnDragJoystick;
            PointerResponser.EndDragEvent -= OnEndDragJoystick;
            PointerResponser.PointerDownEvent -= OnPointerDownJoystick;
            PointerResponser.PointerUpEvent -= OnPointerUpJoystick;
            EtcJoystick.onMove.RemoveListener(OnEtcJoystick);
            MapButton.onClick.RemoveListener(OnMapButton);
            ReturnButton.onClick.RemoveListener(OnReturnButton);
            BattleData.BattleTimeEvent -= BattleTimeEvent;
            PveShootingCellModelView.OnDisabelGunEvent -= OnGunStateChange;
            ParticleBulletCellView.OnShootAimEnemyAction -= ShootAimEnemy;
        }

        protected void Update()
        {
            // _lastIsPressFireButton0 and _lastIsPressFireButton1 hold the press flag one and two
            // shifts back, and they shift whenever either differs from the current flag. While the
            // button is held and the values are still shifting, the frame returns early. Trace of
            // a press from idle: frame 1 sets last0 and returns, frame 2 sets last1 and returns,
            // frame 3 sees no difference and fires because last1 is true. On release, the first
            // frame moves true into last1 and still fires; the next frame clears it and stops.
            if(_lastIsPressFireButton0!=_isPressFireButton || _lastIsPressFireButton1!= _isPressFireButton)
            {
                _lastIsPressFireButton1 = _lastIsPressFireButton0;
                _lastIsPressFireButton0 = _isPressFireButton;
                if (_isPressFireButton) return;
            }
            // Cooling time takes priority over a held button, so the particles stop even while
            // last1 is set.
            if (ModelView.CurrentShootingCellParam.IsColdingTime)
            {
                ParticleStopShoot();
            }
            else if (_lastIsPressFireButton1)
            {
                ParticleStartShoot();
            }
            else
            {
                ParticleStopShoot();
            }
            // The timer drops 0.8 per second from the 1.3 set by ShootAimEnemy. Alpha stays at 1
            // for about 0.375 s until the timer reaches 1, then follows the timer down over
            // another 1.25 s. The early return above also skips this fade on those frames.
            _showShootTime -= Time.deltaTime*0.8f;
            if (_alphaGroup.alpha > 0&&_showShootTime<=1)
            {
                _alphaGroup.alpha = _showShootTime;
            }
        }

        /// <summary>
        /// All icons and the marker group are hidden first, then only the shoot and aim pair of the
        /// current gun is shown; an unknown gun type leaves everything hidden. _lastGunType is
        /// recorded here, so ChangeGun's sound check compares against the last gun whose icons were
        /// shown.
        /// </summary>
        private void RefreshAimIcon()
        {
            MachineGunShootIcon.SetActive(false);           
            MachineGunAimIcon.SetActive(false);            
            CannonShootIcon.SetActive(false);
            CannonAimIcon.SetActive(false);
            
            HowitzerAimIcon.SetActive(false);
            HowitzerShootIcon.SetActive(false);
            _alphaGroup.alpha = 0;
            switch (ModelView.CurrentShootingCellParam.GunType)
            {             
                case GunType.MachineGun:
                    MachineGunShootIcon.SetActive(true);
                    MachineGunAimIcon.SetActive(true);
                    break;
                case GunType.Cannon:
                    CannonShootIcon.SetActive(true);
                    CannonAimIcon.SetActive(true);
                    break;
                case GunType.Howitzer:
                    HowitzerAimIcon.SetActive(true);
                    HowitzerShootIcon.SetActive(true);
                    break;
                default:
                    break;
            }
            _lastGunType = ModelView.CurrentShootingCellParam.GunType;
        }

        /// <summary>
        /// Only the shoot icons are hidden and the aim icons stay. Clearing the press flag makes
        /// Update stop the particles within the next frames.
        /// </summary>
        private void OnGunStateChange()
        {
            MachineGunShootIcon.SetActive(false);
            CannonShootIcon.SetActive(false);
            HowitzerShootIcon.SetActive(false);
            _isPressFireButton = false;
        }
       
        /// <summary>
        /// Every cell under GunParemtToggle is bound to this model view, and the machine gun cell
        /// becomes current. If there are several machine gun cells, the last one found wins; if
        /// there are none, the current cell is left as it was.
        /// </summary>
        private void InitGunList()
        {
            _pveShootingCellModelViewList = GunParemtToggle.GetComponentsInChildren<PveShootingCellModelView>().ToList();
            foreach (var pveShootingCellModelView in _pveShootingCellModelViewList)
            {
                pveShootingCellModelView.SetData(ModelView);
                if (pveShootingCellModelView.GunType == GunType.MachineGun)
                {
                    ModelView.CurrentShootingCellParam = pveShootingCellModelView;
                }
            }
        }
        /// <summary>
        /// The gun buttons both select and fire: pressing one switches to its gun and, if that gun
        /// has bullets, sets the press flag. Pointer-downs from any other responser do nothing
        /// here.
        /// </summary>
        private void OnFireButtonPointDown(PointerResponser pointerResponser, UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            if (pointerResponser==MachineGunButton)
            {
                ChangeGun(GunType.MachineGun);
            }
            else if (pointerResponser==CannonButton)
            {
                ChangeGun(GunType.Cannon);
            }
            else if (pointerResponser == HowitzerButton)
            {
                ChangeGun(GunType.Howitzer);
            }
        }

        private void ChangeGun(GunType type)
        {
            // The cells are queried again on each switch, and the first cell of the wanted type is
            // taken. If no cell matches, the current cell stays unchanged.
            _pveShootingCellModelViewList = GunParemtToggle.GetComponentsInChildren<PveShootingCellModelView>().ToList();
            foreach (var pveShootingCellModelView in _pveShootingCellModelViewList)
            {
                if (pveShootingCellModelView.GunType == type)
                {
                    ModelView.CurrentShootingCellParam = pveShootingCellModelView;
                    pveShootingCellModelView.SetData(ModelView);
                    break;
                }
            }

            // With no bullets, the current cell has already switched, but the press flag, sound
            // and icons are left untouched, so nothing fires.
            if (ModelView.CurrentShootingCellParam.CurrentBulletNum <= 0)
            {
                return;
            }
            // _lastGunType is only updated in RefreshAimIcon, so pressing the button of the gun
            // already shown plays no switch sound.
            if (_lastGunType != type)
            {
                SoundManager.PlayAudioEffect("Switcher");
            }
            // The new gun's bullet parameters go to the particle view at once instead of waiting
            // for Update.
            _particleBulletView.ModelView.SetGunType(ModelView.CurrentShootingCellParam.ParticleBulletParam, ModelView);
            _isPressFireButton = true;
            RefreshAimIcon();
        }

        /// <summary>
        /// Releasing any of the three gun buttons stops firing, even if it is not the button that
        /// was pressed.
        /// </summary>
        private void OnFireButtonPointUp(PointerResponser pointerResponser, UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            if (pointerResponser != MachineGunButton && pointerResponser != CannonButton && pointerResponser != HowitzerButton) return;
            _isPressFireButton = false;
        }

        /// <summary>
        /// Both start and stop create the particle view from the prefab on first use and re-apply
        /// the current cell's bullet parameters on every call, so a gun switch takes effect on the
        /// next frame.
        /// </summary>
        private void ParticleStartShoot()
        {
            if (_particleBulletView == null)
            {
                _particleBulletView = Instantiate(ParticleBulletView);
            }
            _particleBulletView.ModelView.SetGunType(ModelView.CurrentShootingCellParam.ParticleBulletParam, ModelView);
            _particleBulletView.StartShoot();
        }

        private void ParticleStopShoot()
        {
            if (_particleBulletView == null)
            {
                _particleBulletView = Instantiate(ParticleBulletView);
            }
            _particleBulletView.ModelView.SetGunType(ModelView.CurrentShootingCellParam.ParticleBulletParam, ModelView);
            _particleBulletView.EndShoot();
        }

        /// <summary>
        /// MoveWithJoystick is looked up again when the cached reference is missing, for example if
        /// Awake found none or the object was destroyed.
        /// </summary>
        private void OnEtcJoystick(Vector2 mocVec)
        {
            if (_moveWithJoystick == null)
            {
                _moveWithJoystick = FindObjectOfType<MoveWithJoystick>();
            }
            _moveWithJoystick.MoveWithCamera(mocVec.x, mocVec.y);
        }
        /// <summary>
        /// Does the same forwarding as OnEtcJoystick, but takes raw x and y values.
        /// </summary>
        private void OnDragHandle(float posx, float posy)
        {
            var mocVec = new Vector2(posx, posy);
            if (_moveWithJoystick == null)
            {
                _moveWithJoystick = FindObjectOfType<MoveWithJoystick>();
            }
            _moveWithJoystick.MoveWithCamera(posx, posy);
        }
        /// <summary>
        /// The knob moves to the point under the pointer on its own plane, then its offset from its
        /// parent is clamped to JoyRadius. For example, with JoyRadius 100, a local offset of (120,
        /// 160) has length 200; its direction (0.6, 0.8) times 100 gives (60, 80). If the
        /// projection fails, the knob keeps its old spot but is still clamped.
        /// </summary>
        private void OnPointerDownJoystick(PointerResponser pointerResponser, UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            if (pointerResponser != JoystickPointerResponser) return;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(JoystickRectTransform, pointerEventData.position,
                pointerEventData.pressEventCamera, out _pointVec))
            {
                JoystickRectTransform.position = _pointVec;
            }
            if (JoystickRectTransform.localPosition.magnitude > JoyRadius)
            {
                var normalizedPos = JoystickRectTransform.localPosition.normalized;
                JoystickRectTransform.localPosition = JoyRadius * normalizedPos;
            }
        }

        /// <summary>
        /// The knob is recentred on release; OnEndDragJoystick does the same at the end of a drag.
        /// </summary>
        private void OnPointerUpJoystick(PointerResponser pointerResponser, UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            if (pointerResponser != JoystickPointerResponser) return;
            JoystickRectTransform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Uses the same placement and clamp as OnPointerDownJoystick, here at drag start and on
        /// each drag in OnDragJoystick.
        /// </summary>
        private void OnBeginDragJoystick(PointerResponser pointerResponser, UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            if (pointerResponser != JoystickPointerResponser) return;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(JoystickRectTransform, pointerEventData.position,
                pointerEventData.pressEventCamera, out _pointVec))
            {
                JoystickRectTransform.position = _pointVec;
            }
            if (JoystickRectTransform.localPosition.magnitude > JoyRadius)
            {
                var normalizedPos = JoystickRectTransform.localPosition.normalized;
                JoystickRectTransform.localPosition = JoyRadius * normalizedPos;
            }
        }

        private void OnDragJoystick(PointerResponser pointerResponser, UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            if (pointerResponser != JoystickPointerResponser) return;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(JoystickRectTransform, pointerEventData.position,
                pointerEventData.pressEventCamera, out _pointVec))
            {
                JoystickRectTransform.position = _pointVec;
            }
            if (JoystickRectTransform.localPosition.magnitude > JoyRadius)
            {
                var normalizedPos = JoystickRectTransform.localPosition.normalized;
                JoystickRectTransform.localPosition = JoyRadius * normalizedPos;
            }
        }
        private void OnEndDragJoystick(PointerResponser pointerResponser, UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            if (pointerResponser != JoystickPointerResponser) return;
            JoystickRectTransform.localPosition = Vector3.zero;
        }
        /// <summary>
        /// Pauses the game with timeScale 0 before opening the task screen with this scene's target
        /// info; nothing in this class sets timeScale back.
        /// </summary>
        private void OnMapButton()
        {
            Time.timeScale = 0;
            CODWindowManager.Instance.Open(UiViewEnum.TaskScreenView,
                Singleton<ConditionManager>.Instance.GetTargetInfoDic(NoObjSingleton<BattleData>.Instance.SceneId));
        }

        /// <summary>
        /// Pauses in the same way before opening the battle settings.
        /// </summary>
        private void OnReturnButton()
        {
            Time.timeScale = 0;
            CODWindowManager.Instance.Open(UiViewEnum.BattleSettingView);
        }

        /// <summary>
        /// Formats the second count passed by BattleData and shows it as text.
        /// </summary>
        private void BattleTimeEvent(int ti)
        {
            TimeText.text = CommonUtils.SecondToString(ti);
        }

        /// <summary>
        /// Only non-howitzer shots show the marker group: full alpha plus a 1.3 timer that Update
        /// counts down into a fade.
        /// </summary>
        private void ShootAimEnemy(GunType type)
        {
            if (type != GunType.Howitzer)
            {
                _alphaGroup.alpha = 1;
                _showShootTime = 1.3f;
            }
        }
        private bool _isShooting;
        /// <summary>
        /// Set by gun button presses and cleared by a release or by OnGunStateChange; Update reads
        /// it through the two history fields.
        /// </summary>
        private bool _isPressFireButton = false;
        /// <summary>
        /// Reused as the out buffer for the screen-to-world projections in the joystick handlers.
        /// </summary>
        private Vector3 _pointVec = Vector2.zero;
        private float _touchSensMult = 0.05F;
        private MoveWithJoystick _moveWithJoystick;
        private float _showShootTime = 0;
        private bool _lastIsPressFireButton0;
        private bool _lastIsPressFireButton1;
        private List<PveShootingCellModelView> _pveShootingCellModelViewList = new List<PveShootingCellModelView>();
        private GunType _lastGunType = GunType.MachineGun;
        private ParticleBulletView _particleBulletView;
    }
}
