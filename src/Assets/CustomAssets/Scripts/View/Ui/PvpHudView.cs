/*
 * Battle HUD for a PvP fight. Start sums troop sizes per side from the alive troops to fill two
 * bars, and those bars shrink as ArmyNode.OnSoliderDead reports deaths. Update shows the elapsed
 * battle time each frame. The pause, resume, speed and over buttons drive BattleFieldView and
 * SoundManager, with _isPause and _isSpeed tracking the current state. Over closes the HUD,
 * reactivates the world map root, unloads PVPScene and restores the world music.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.Effect;
using Assets.CustomAssets.Scripts.View.PvpBattle;
using Assets.CustomAssets.Scripts.View.PvpBattle.Entities;
using Assets.CustomAssets.Scripts.View.UiManager;
using BattleLogic.Entities;
using BattleLogic.Model;
using UnityEngine;
using UnityEngine.UI;
using Utility = Assets.CustomAssets.Scripts.Foundation.Common.Utility;

namespace Assets.CustomAssets.Scripts.View.Ui {
    public class PvpHudView : Window<PvpHudModelView> {
        [SerializeField] protected Image TeamIcon;
        [SerializeField] protected Text TeamName;
        [SerializeField] protected Slider TeamBar;
        [SerializeField] protected ScrollRect MsgScroll;
        [SerializeField] protected Image EnemyIcon;
        [SerializeField] protected Text EnemyName;
        [SerializeField] protected Slider EnemyBar;
        [SerializeField] protected Text TimeTxt;
        [SerializeField] protected Button PauseBtn;
        [SerializeField] protected Button ResumeBtn;
        [SerializeField] protected Button SpeedBtn;
        [SerializeField] protected Text SpeedTxt;
        [SerializeField] protected Button OverBtn;
        [SerializeField] protected Transform SkillItem;


        private bool _isSpeed = false;
        private bool _isPause = false;

        protected void Start() {
            // Red troops count toward the team total, and troops of any other side count toward
            // the enemy total; both bars start full.
            int TeamSize = 0, EnemySize = 0;
            foreach (var a in ModelView.BattleService.BattleManager.AliveTroops) {
                if (a.Value.Side == BattleSide.Red) {
                    TeamSize += a.Value.Data.Size;
                } else {
                    EnemySize += a.Value.Data.Size;
                }
            }

            TeamBar.maxValue = TeamSize;
            TeamBar.value = TeamSize;
            EnemyBar.maxValue = EnemySize;
            EnemyBar.value = EnemySize;
            TeamName.text = ModelView.BattleService.BattleManager.RedPlayer.PlayerName;
            EnemyName.text = ModelView.BattleService.BattleManager.BluePlayer.PlayerName;
            PauseBtn.onClick.AddListener(OnPauseClick);
            ResumeBtn.onClick.AddListener(OnResumeClick);
            SpeedBtn.onClick.AddListener(OnSpeedClick);
            OverBtn.onClick.AddListener(OnOverClick);
        }

        protected void OnEnable() {
            // Subscribing only while enabled means a disabled HUD does not take death reports.
            ArmyNode.OnSoliderDead += OnSoliderDead;
        }

        protected void OnDisable() {
            ArmyNode.OnSoliderDead -= OnSoliderDead;
        }

        private void OnSoliderDead(int count, BattleSide side) {
            if (side == BattleSide.Red) {
                // Slider clamps its value to its range, so the bar stops at its minimum even if
                // counts overshoot.
                TeamBar.value -= count;
            } else if (side == BattleSide.Blue) {
                EnemyBar.value -= count;
            }
        }

        private void OnPauseClick() {
            _isPause = true;
            BattleFieldView.Pause();
            PauseBtn.gameObject.SetActive(false);
            ResumeBtn.gameObject.SetActive(true);
            SoundManager.PauseAllMusic();
        }

        private void OnResumeClick() {
            _isPause = false;
            // _isPause must already be false here, or OnSpeedClick would call OnResumeClick again.
            // Setting _isSpeed to true makes the next call flip it back to false and call
            // SpeedUp(0), so resuming always returns to 1x.
            _isSpeed = true;
            OnSpeedClick();
            BattleFieldView.Resume();
            PauseBtn.gameObject.SetActive(true);
            ResumeBtn.gameObject.SetActive(false);
            SoundManager.ResumeAllMusic();
        }

        private void OnSpeedClick() {
            // Pressing speed while paused resumes instead, which also resets the speed to 1x.
            if (_isPause) {
                OnResumeClick();
                return;
            }

            if (_isSpeed) {
                _isSpeed = false;
                // SpeedUp(0) matches the 1x label and SpeedUp(1) matches the 2x label.
                BattleFieldView.SpeedUp(0);
                SpeedTxt.text = "1x";
            } else {
                _isSpeed = true;
                BattleFieldView.SpeedUp(1);
                SpeedTxt.text = "2x";
            }
        }

        private void OnOverClick() {
            CODWindowManager.Instance.CloseWindow(UiViewEnum.PvpHudView);
            SceneRoot<View.World.WorldMapSceneRoot>.SetRootActive(true);
            SceneLoadManager.Instance.UnLoadSceneAsync("PVPScene");
            SoundManager.PlayBgAudio("world_BGM02", 0.5f);
            SoundManager.SetBgmVolume(1.0f, 0.0f);
            Close(WindowAni.CloseAniNone);
        }

        protected void Update() {
            // TimeElapsed is truncated to whole seconds before formatting.
            TimeTxt.text = Utility.FormatTimeToMinFromSeconds((int) BattleFieldView.TimeElapsed);
        }

        protected override void Refresh(object dataChangedInfos) {
        }
    }
}
