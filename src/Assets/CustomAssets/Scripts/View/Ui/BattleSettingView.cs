/*
 * Battle pause menu with three buttons. Back restores normal time and closes the menu. Quit
 * abandons the PVE stage: it tells the server the stage was not passed, loads the completion scene
 * and resets the battle data. Restart does nothing yet. Quit is disabled when the scene id is 0,
 * and the handler checks for 0 again.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class BattleSettingView : Window<BattleSettingModelView>
    {
        #region Export Properties

        [SerializeField]
        protected Button QuitBtn;

        [SerializeField]
        protected Button BackBtn;

        [SerializeField]
        protected Button RestartBtn;

        #endregion Export Properties

        #region Window Callbacks

        protected override void Refresh(object dataChangedInfos = null)
        {

        }

        #endregion Window Callbacks

        #region Unity 调用函数

        private void Start()
        {
            QuitBtn.onClick.AddListener(OnQuitClick);
            BackBtn.onClick.AddListener(OnBackClick);
            RestartBtn.onClick.AddListener(OnRestartClick);
            // In scene 0 the quit button is disabled, and its label is greyed to the same value on
            // all three colour channels.
            if (BattleData.Instance.SceneId == 0)
            {
                QuitBtn.interactable = false;
                QuitBtn.GetComponentInChildren<Text>().color =new Color(0.74509805f,0.74509805f,0.74509805f,1);
            }
        }

        #endregion Unity 调用函数

        #region Event Callbacks

        private void OnQuitClick()
        {
            if (BattleData.Instance.SceneId != 0)
            {

                // Windows are closed and the battle timer stopped before leaving. The total time
                // is zeroed and IsQuit set, so the abandoned stage is marked as a quit.
                CODWindowManager.Instance.CloseAll();
                BattleData.Instance.TimeEnd();
                BattleData.Instance.BattleTotalTime = 0;
                BattleData.Instance.IsQuit = true;
                // Puts the time scale back to 1 before the scene load and the rest of the
                // teardown.
                OnBackClick();
                ReqPveEnd msgpveend = new ReqPveEnd();
                msgpveend.IsPass = false;
                msgpveend.Token = BattleData.Instance.Token;
                msgpveend.Id = BattleData.Instance.SceneId;
                // Reports the stage as not passed, with the battle token and the scene id.
                PomeloClient.Instance.Request(CmdWrapper.Types.CmdType.ReqPveEnd, msgpveend);
                SceneLoadManager.Instance.LoadScene(SceneStateEnum.PveComplete);
                SoundManager.PlayBgAudio("world_BGM02", 0.5f);
                SoundManager.SetBgmVolume(1f, 0f);
                // The hero models and the protect and kill records are cleared last, after the new
                // scene has been requested.
                PveSceneManager.Instance.HeroModelList.Clear();
                BattleData.Instance.ProtectObjData.Clear();
                BattleData.Instance.KillObjData.Clear();
            }
        }

        private void OnBackClick()
        {
            Time.timeScale = 1;
            Close(WindowAni.CloseAniNone);
        }

        private void OnRestartClick()
        {

        }

        #endregion Event Callbacks
    }
}
