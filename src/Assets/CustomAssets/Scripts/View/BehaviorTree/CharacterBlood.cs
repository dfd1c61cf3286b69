/*
 * Shows a health bar over a character as camera-following UI and keeps it in step with health
 * changes. Start builds the bar through SceneUIManager.AddFollowUI, fills it from CharacterHealth
 * or else from Health, and subscribes to the object's OnHealthAmountChange event. Each change
 * updates the bar. At zero or below, and whenever the object is disabled, RemoveBar unsubscribes,
 * destroys the bar and then destroys this component.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.View.CameraView.CameraFollow;
using Assets.CustomAssets.Scripts.View.Ui;
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine.AI;
using UnityEngine;
using CharacterHealth = Opsive.ThirdPersonController.Wrappers.CharacterHealth;
using Health = Opsive.ThirdPersonController.Wrappers.Health;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
    public class CharacterBlood : MonoBehaviour
    {
        [SerializeField] protected string BarName;
        [SerializeField] protected float BarXOffset = 0;
        [SerializeField] protected float BarZOffset = 0;
        [SerializeField] protected float BarXScale = 1;
        [SerializeField] protected float BarYScale = 1;
        [SerializeField] protected float BarYOffset = 2.5f;
        /// <summary>
        /// When set, the bar starts hidden and appears on the first health change.
        /// </summary>
        [SerializeField] protected bool OnlyShowWhenAttacked;

        private NavMeshAgent Nav;
        private BattleBloodBar _bar;
        private CharacterHealth _ch;

        private void Start()
        {
            if (string.IsNullOrEmpty(BarName) == false)
            {
                FollowParam param = new FollowParam();
                param.Target = gameObject;
                param.uiViewName = BarName;
                param.FollowCamera = Singleton<CameraFollow>.Instance.GetCurrentCamera();
                param.Offset = new Vector3(BarXOffset, BarYOffset, BarZOffset);

                GameObject goBar = SceneUIManager.Instance.AddFollowUI(param);
                _bar = goBar.GetComponent<BattleBloodBar>();
                _bar.transform.localScale = new Vector3(BarXScale, BarYScale, 1);

                _ch = GetComponent<CharacterHealth>();
                EventHandler.RegisterEvent<float>(gameObject, "OnHealthAmountChange",
                    OnBloodChange);

                if (_ch != null)
                {
                    // Health values are cast to int, so 99.7 shows as 99.
                    _bar.SetMaxBolld((int) _ch.MaxHealth);
                    _bar.SetValue((int) _ch.CurrentHealth);
                }
                else
                {
                    var oh = GetComponent<Health>();
                    _bar.SetMaxBolld((int) oh.MaxHealth);
                    _bar.SetValue((int) oh.CurrentHealth);
                }

                if (OnlyShowWhenAttacked)
                {
                    _bar.gameObject.SetActive(false);
                }
            }
            else
            {
                // Without a BarName only a log line is written, and no bar is made and no event is
                // registered.
                Debug.Log("请先填上BarName的值");
            }
        }

        void OnBloodChange(float f)
        {
            _bar.SetValue((int) f);

            if (OnlyShowWhenAttacked)
            {
                _bar.gameObject.SetActive(true);
            }

            // At zero or below the bar is removed, and later health changes no longer reach this
            // component.
            if (f <= 0)
            {
                RemoveBar();
            }
        }

        protected void OnEnable()
        {
        }

        /// <summary>
        /// Disabling removes the bar and destroys this component, so enabling the object again does
        /// not bring the bar back.
        /// </summary>
        protected void OnDisable()
        {
            RemoveBar();
        }

        /// <summary>
        /// Destroy(this) removes only this script and leaves the character in place. The _bar check
        /// covers the case where Start made no bar.
        /// </summary>
        void RemoveBar()
        {
            EventHandler.UnregisterEvent<float>(gameObject, "OnHealthAmountChange",
                OnBloodChange);

            if (_bar) Destroy(_bar.gameObject);

            Destroy(this);
        }

        void OnCameraMove()
        {
        }
    }
}
