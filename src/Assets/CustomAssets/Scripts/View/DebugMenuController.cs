/*
 * Drives an in-game debug panel whose buttons and toggles open game windows with fixed sample
 * data, skip the tutorial to the world map, flip the FPS display and audio, and edit or erase
 * PlayerPrefs entries. OnEnable and OnDisable add and remove the same listeners, so each enable
 * leaves one handler per control. InitMenuItem creates one button per configured DebugMenuItemBase
 * under ButtonsParent. The buttons are kept in a static dictionary, so later enables reuse them
 * and only rebuild entries that are missing or destroyed.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.DebugMenu;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.Mail;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.View.Formation;
using Assets.CustomAssets.Scripts.View.UiManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Assets.CustomAssets.Scripts.View
{
    public class DebugMenuController : Singleton<DebugMenuController>
    {
        #region Menu

        /// <summary>
        /// Each entry gets one spawned DebugMenuItemButton and becomes a key of ItemsObjDic, so the
        /// same asset listed twice shares one button.
        /// </summary>
        [SerializeField]
        protected DebugMenuItemBase[] DebugMenuItems;

        [SerializeField]
        protected Button CloseButton;

        [SerializeField]
        protected Button BtnSkip;

        [SerializeField]
        protected DebugMenuItemButton DebugMenuItemButtonPrefab;

        [SerializeField]
        protected Transform ButtonsParent;

        [SerializeField]
        protected Toggle FpsToggle;

        [SerializeField]
        protected Toggle AudioToggle;

        [SerializeField]
        protected Button ResetFirstLoginButton;

        [SerializeField]
        protected Button ResetAccountButton;

        [SerializeField]
        protected Button ResetAccountIdBtn;

        [SerializeField]
        protected InputField ResetAccountIdInput;

        [SerializeField]
        protected InputField FormationRectIdInput;

        [SerializeField]
        protected Button FormationRectOutputBtn;

        [SerializeField]
        protected Button SoldierProductionBtn;

        [SerializeField]
        protected Button SoldierListBtn;

        [SerializeField]
        protected Button DeleteMailButton;

        [SerializeField]
        protected Button HospitalBtn;

        /// <summary>
        /// Passed to every generated menu button through SetData.
        /// </summary>
        [SerializeField]
        protected GameObject MainMenu;        

        /// <summary>
        /// Appends the player Id directly to "Mails" with no separator, so Id 42 gives
        /// &lt;persistentDataPath&gt;/Mails42.
        /// </summary>
        private static string LocalMailDirectoryPath
        {
            get
            {
                return Application.persistentDataPath + "/" + "Mails" + NoObjSingleton<PlayerData>.Instance.Id;
            }
        }

        protected void OnEnable()
        {
            // OnDisable removes each listener added here using the same method group. If a removal
            // were dropped, that handler would fire twice after the next re-enable.
            CloseButton.onClick.AddListener(OnCloseButton);
            BtnSkip.onClick.AddListener(OnSkip);
            FpsToggle.onValueChanged.AddListener(OnFpsToggleValueChange);
            // AudioToggle is optional; this check and the matching one in OnDisable let the panel
            // run without it.
            if (AudioToggle != null)
            {
                AudioToggle.onValueChanged.AddListener(OnAudioToggleValueChange);
            }
            ResetFirstLoginButton.onClick.AddListener(OnResetFirstLoginButton);
            ResetAccountButton.onClick.AddListener(OnResetAccountButton);
            ResetAccountIdBtn.onClick.AddListener(OnResetAccountIdClick);

            // PlayerPrefs.GetInt returns 0 for an absent key, so a fresh install shows 0 each time
            // the panel opens.
            ResetAccountIdInput.text = PlayerPrefs.GetInt("RandomUserId").ToString();

            FormationRectOutputBtn.onClick.AddListener(OnFormationOutputClick);
            SoldierProductionBtn.onClick.AddListener(OnSoldierProductionClick);
            SoldierListBtn.onClick.AddListener(OnSoldierListClick);
            DeleteMailButton.onClick.AddListener(ClearAllLocalMails);
            HospitalBtn.onClick.AddListener(OnHospitalClick);//医院

            // Runs after the listeners are attached. On later enables the existing buttons are
            // reused and only their data is reset.
            InitMenuItem();
        }

        protected override void OnDisable()
        {
            // Keeps the Singleton base class's disable behaviour before the listeners are
            // detached.
            base.OnDisable();
            CloseButton.onClick.RemoveListener(OnCloseButton);
            BtnSkip.onClick.RemoveListener(OnSkip);
            FpsToggle.onValueChanged.RemoveListener(OnFpsToggleValueChange);
            if (AudioToggle != null)
            {
                AudioToggle.onValueChanged.RemoveListener(OnAudioToggleValueChange);
            }

            ResetFirstLoginButton.onClick.RemoveListener(OnResetFirstLoginButton);
            ResetAccountButton.onClick.RemoveListener(OnResetAccountButton);
            ResetAccountIdBtn.onClick.RemoveListener(OnResetAccountIdClick);

            FormationRectOutputBtn.onClick.RemoveListener(OnFormationOutputClick);
            SoldierProductionBtn.onClick.RemoveListener(OnSoldierProductionClick);
            SoldierListBtn.onClick.RemoveListener(OnSoldierListClick);
            DeleteMailButton.onClick.RemoveListener(ClearAllLocalMails);
            HospitalBtn.onClick.RemoveListener(OnHospitalClick);//医院
        }

        /// <summary>
        /// Static, so every instance shares it and it outlives this component. Keys are menu item
        /// assets and values are their spawned button objects.
        /// </summary>
        public static Dictionary<DebugMenuItemBase, GameObject> ItemsObjDic = new Dictionary<DebugMenuItemBase, GameObject>();

        private void InitMenuItem()
        {
            foreach (var debugMenuItem in DebugMenuItems)
            {
                // On first sight of an item, spawn a button under ButtonsParent and reset its
                // local scale and position so the parent places it.
                if (!ItemsObjDic.ContainsKey(debugMenuItem))
                {
                    var temp = Instantiate(DebugMenuItemButtonPrefab.gameObject);
                    temp.transform.SetParent(ButtonsParent);
                    temp.transform.localScale = Vector3.one;
                    temp.transform.localPosition = Vector3.zero;
                    ItemsObjDic.Add(debugMenuItem, temp);
                }
                // Unity's == null is also true for a destroyed object, for example buttons lost
                // with an unloaded scene. The entry is then respawned in place rather than added
                // again.
                if (ItemsObjDic[debugMenuItem] == null)
                {
                    var temp = Instantiate(DebugMenuItemButtonPrefab.gameObject);
                    temp.transform.SetParent(ButtonsParent);
                    temp.transform.localScale = Vector3.one;
                    temp.transform.localPosition = Vector3.zero;
                    ItemsObjDic[debugMenuItem] = temp;
                }
                // Runs for every item on every enable, so reused buttons also get their label,
                // item and MainMenu reference set again.
                ItemsObjDic[debugMenuItem].GetComponent<DebugMenuItemButton>().SetData(debugMenuItem.GetItemButtonName(), debugMenuItem, MainMenu);
            }
        }

        /// <summary>
        /// 関じるボタン
        /// </summary>
        private void OnCloseButton()
        {
            // Only hides the panel; Unity then calls OnDisable, which detaches all listeners.
            this.gameObject.SetActive(false);
        }

        private void OnFormationOutputClick()
        {
            // GameObject.Find only returns active objects by name, so this works only while an
            // active FormationSceneMain object exists; otherwise it logs and returns.
            var fsm = GameObject.Find("FormationSceneMain");
            if (fsm == null)
            {
                Debug.Log("没有找到布阵场景");
                return;
            }
            var formationSceneMain = fsm.GetComponent<FormationSceneMain>();
            if (formationSceneMain == null)
            {
                Debug.Log("没有找到布阵场景");
                return;
            }
            // Passes the raw input text; any parsing is left to ShowIdXy.
            formationSceneMain.ShowIdXy(FormationRectIdInput.text);
        }

        private void OnSoldierProductionClick()
        {
            // Fixed sample data: two production queues with the soldier arms type.
            var open = new SoldierOpenData
            {
                OpenQueueCount = 2,
                CurrentArmsType = ArmsType.Soldier
            };
            CODWindowManager.Instance.Open(UiViewEnum.SoldierProductionView, open, WindowLayer.Screen, WindowAni.DefaultOpen);
        }

        private void OnSoldierListClick()
        {
            // Fixed sample values CurrentTime 100 and TotalTime 500 for soldier training, whatever
            // the real queue state.
            var open = new ItemSpeedOpen
            {
                CurrentTime = 100,
                TotalTime = 500,
                Speedtype = SpeedType.TrainSoldier
            };
            CODWindowManager.Instance.Open(UiViewEnum.ItemSpeedUpView, open, WindowLayer.Screen, WindowAni.DefaultOpen);
        }

        private static void OnSkip()
        {
            // Guide id 5 is used both in the server notification and in the local NextGuideGroup
            // call, so the two must change together.
            var req = new Com.Albetro.Cod.Protocol.NotifyGuideInfo
            {
                GuideId = 5
            };
            NoObjSingleton<PomeloClient>.Instance.Notify(Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType.NotifyGuideInfo, req);
            Singleton<GuideManager>.Instance.NextGuideGroup(5);
            SceneManager.LoadScene("WorldMapScene");
        }

        /// <summary>
        /// fps开关事件
        /// </summary>
        private static void OnFpsToggleValueChange(bool isOn)
        {
            // Ignores isOn and flips the display. The toggle and the FPS display therefore stay in
            // step only if they start in the same state.
            Singleton<FPS>.Instance.ToggleFps();
        }

        /// <summary>
        /// 声音开关事件
        /// </summary>
        private void OnAudioToggleValueChange(bool isOn)
        {
            // Also ignores isOn and flips the AudioListener on the parent object. The parent must
            // carry one, or accessing enabled throws.
            var audioListener = transform.parent.GetComponent<AudioListener>();
            audioListener.enabled = !audioListener.enabled;
        }

        /// <summary>
        /// 重置首次登陆按钮事件
        /// </summary>
        private void OnResetFirstLoginButton()
        {
            // Sets the loading scene's first-play flag back to true.
            LoadingSceneFirstPlayItem.SetFirstPlay(true);
        }

        /// <summary>
        /// 删除账户按钮事件
        /// </summary>
        private void OnResetAccountButton()
        {
            // Erases every PlayerPrefs key, including the RandomUserId and UUID keys this panel
            // reads and writes.
            PlayerPrefs.DeleteAll();
        }

        /// <summary>
        /// 修改id按钮点击事件
        /// </summary>
        private void OnResetAccountIdClick()
        {
            // Stores the field text unchanged under the string key "UUID".
            PlayerPrefs.SetString("UUID", ResetAccountIdInput.text);
        }

        /// <summary>
        /// Static and public, so it needs no panel instance; the deletion itself is done by
        /// MailManager.ClearAllLocalMails.
        /// </summary>
        public static void ClearAllLocalMails()
        {
            MailManager.ClearAllLocalMails();
        }

        private void OnHospitalClick()
        {
            // Opens the hospital window with no open data.
            CODWindowManager.Instance.Open(UiViewEnum.HospitalView, null, WindowLayer.Screen, WindowAni.DefaultOpen);
        }
        #endregion
     
    }
}
