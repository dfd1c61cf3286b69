/*
 * A window that shows a world map point's nickname, coordinates, and oil and gold amounts, plus
 * four action buttons whose interactable state comes from ModelView.ButtonHints. OnEnable hides
 * the menu panel. Refresh fills in the data, places the panel at MenuParam.menuPos, and shows it
 * either at once or after MenuParam.delayTime. Attack sets the attack formation mode, loads
 * FormationScene additively, hides the world map root and closes the window; Sign, Info and Detect
 * only show a float tip.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui {
    public class BuildingMenu : Window<BuildingMenuModelView> {
        public Text UserName;
        public Text Xcoord;
        public Text Ycoord;
        public Text Res1;
        public Text Res2;
        public Button SignBtn;
        public Button InfoBtn;
        public Button AttackBtn;
        public Button DetectBtn;
        [SerializeField] private Transform MenuTran;
        [HideInInspector] public WorldPoint Wpoint;
        /// <summary>
        /// Built in Awake with all four BMBtnId values, so every ButtonHints key that Refresh looks
        /// up has an entry.
        /// </summary>
        private Dictionary<BMBtnId, Button> _btnIdMapping;

        protected override void Refresh(object dataChangedInfos = null) {
            UserName.text = ModelView.Wpoint.NickName;
            Xcoord.text = "<color=#bebebe>X:</color>" + ModelView.Wpoint.Coord.X;
            // The Y label shows Coord.Z.
            Ycoord.text = "<color=#bebebe>Y:</color>" + ModelView.Wpoint.Coord.Z;
            Res1.text = CommonUtils.Num_CMD(ModelView.Wpoint.Oil);
            Res2.text = CommonUtils.Num_CMD(ModelView.Wpoint.Gold);
            if (ModelView.MenuParam != null) {
                MenuTran.GetComponent<RectTransform>().anchoredPosition = ModelView.MenuParam.menuPos;
            }
            foreach (var key in ModelView.ButtonHints) {
                _btnIdMapping[key.Key].interactable = key.Value;
                if (key.Value) {
                    _btnIdMapping[key.Key].GetComponentInChildren<Text>().color = Color.white;
                } else {
                    // Disabled buttons get grey text with 0.745 per channel, which equals 190/255,
                    // the same #bebebe used in the coordinate labels.
                    _btnIdMapping[key.Key].GetComponentInChildren<Text>().color = new Color(0.7450980392156863f, 0.7450980392156863f, 0.7450980392156863f, 1);
                }
            }

            // The panel stays hidden after OnEnable until DelayShow runs; with no MenuParam it
            // appears immediately.
            if (ModelView.MenuParam != null) {
                StartCoroutine(DelayShow(ModelView.MenuParam.delayTime));
            } else {
                MenuTran.gameObject.SetActive(true);
            }
        }

        private void Awake() {
            _btnIdMapping = new Dictionary<BMBtnId, Button> {
                {BMBtnId.Sign, SignBtn},
                {BMBtnId.Info, InfoBtn},
                {BMBtnId.Attack, AttackBtn},
                {BMBtnId.Detect, DetectBtn},
            };
        }

        private void Start() {
            SignBtn.onClick.AddListener(DumpyCallback);
            InfoBtn.onClick.AddListener(DumpyCallback);
            AttackBtn.onClick.AddListener(OnAttackClick);
            DetectBtn.onClick.AddListener(DumpyCallback);
        }

        private void DumpyCallback() {
            Assets.CustomAssets.Scripts.Model.Tip.MessageBoxManager.ShowFloatTip("Function not available..");
        }

        private void OnAttackClick() {
            // Sets the shared WorldMapData formation type to Attack before loading the formation
            // scene on top of the current one.
            Assets.CustomAssets.Scripts.Foundation.Common.NoObjSingleton<Assets.CustomAssets.Scripts.Model.Player.WorldMapData>.Instance.Formationtype = Assets.CustomAssets.Scripts.Model.FormationType.Attack;
            SceneLoadManager.Instance.LoadSceneAsync("FormationScene", null, UnityEngine.SceneManagement.LoadSceneMode.Additive);
            Foundation.Common.SceneRoot<Assets.CustomAssets.Scripts.View.World.WorldMapSceneRoot>.SetRootActive(false);
            Close(Foundation.UI.WindowAni.CloseAniNone);
        }

        /// <summary>
        /// Yields one frame, then makes the named scene the active scene.
        /// </summary>
        private static System.Collections.IEnumerator DelaySetActiveSceneCoroutine(string sceneName) {
            yield return null;
            UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName(sceneName));
        }

        public void OnEnable() {
            // Hiding on enable means each opening starts with the panel hidden until Refresh shows
            // it.
            MenuTran.gameObject.SetActive(false);
        }

        public void OnDisable() {
        }

        private System.Collections.IEnumerator DelayShow(float delay) {
            yield return new WaitForSeconds(delay);
            MenuTran.gameObject.SetActive(true);
        }

        private void Update() {
        }

        /// <summary>
        /// Closes the window whatever btnId is passed.
        /// </summary>
        public void OnClickButton(int btnId) {
            Close(WindowAni.CloseAniNone);
        }
    }
}
