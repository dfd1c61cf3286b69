/*
 * Popup menu for a world-map point. Refresh shows the point's X and Z coordinates and calls the
 * virtual RefreshPart for owner-specific content. It places the menu at MenuParam.menuPos when
 * given, and hides the attack button when WorldMapHelper.IsPlayer is true for the point. The menu
 * body is hidden on every enable and shown either after MenuParam.delayTime or at once. Subclasses
 * override RefreshPart and the click handlers. In this class only attack acts: it sets attack
 * formation, loads the formation scene and closes.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.ModelView.Ui.World;
using Assets.CustomAssets.Scripts.View.World;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.View.Ui.World
{
    public class BuildingMenu : Window<BuildingMenuModelView>
    {
        public Text Xcoord;
        public Text Ycoord;
        public Text UserName;

        public Button SignBtn;
        public Button InfoBtn;
        public Button AttackBtn;
        public Button DetectBtn; 

        [SerializeField] private Transform MenuTran;

        protected virtual void Start()
        {
            SignBtn.onClick.AddListener(OnSignClick);
            InfoBtn.onClick.AddListener(OnInfoClick);
            AttackBtn.onClick.AddListener(OnAttackClick);
            DetectBtn.onClick.AddListener(OnDetectClick);
        }

        /// <summary>
        /// The base version sets the owner's nickname and hides sign, info and detect, leaving only
        /// the attack button for Refresh to decide.
        /// </summary>
        protected virtual void RefreshPart()
        {
            WorldPoint wpoint = ModelView.Wpoint;
            UserName.text = wpoint.PlayerInfo.NickName;
            SignBtn.gameObject.SetActive(false);
            InfoBtn.gameObject.SetActive(false);
            DetectBtn.gameObject.SetActive(false);
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
            WorldPoint wpoint = ModelView.Wpoint;

            // The colour tags are Unity rich text that grey the axis labels; the coordinate's Z
            // component is shown as Y.
            Xcoord.text = "<color=#bebebe>X:</color>" + wpoint.Coord.X;
            Ycoord.text = "<color=#bebebe>Y:</color>" + wpoint.Coord.Z;

            RefreshPart();
            if (ModelView.MenuParam != null)
            {
                MenuTran.GetComponent<RectTransform>().anchoredPosition = ModelView.MenuParam.menuPos;
            }
            if (WorldMapHelper.IsPlayer(wpoint))
            {
                AttackBtn.gameObject.SetActive(false);

            }
            else
            {
                AttackBtn.gameObject.SetActive(true);
            }

            if (ModelView.MenuParam != null)
            {
                // The coroutine runs on this component, so disabling the window before the delay
                // ends stops it and the menu stays hidden.
                StartCoroutine(DelayShow(ModelView.MenuParam.delayTime));
            }
            else
            {
                MenuTran.gameObject.SetActive(true);
            }
        }

        private void DumpyCallback()
        {
            MessageBoxManager.ShowFloatTip("Function not available..");
        }

        protected virtual void OnAttackClick()
        {
            NoObjSingleton<WorldMapData>.Instance.Formationtype = FormationType.Attack;
            Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.PvpFormationEnter);

            Close(WindowAni.CloseAniNone);
        }
        protected virtual void OnInfoClick()
        {

        }
        protected virtual void OnSignClick()
        {

        }
        protected virtual void OnDetectClick()
        {
        }

        private static IEnumerator DelaySetActiveSceneCoroutine(string sceneName)
        {
            yield return null;
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
        }

        public void OnEnable()
        {
            // Hidden on each enable so the menu appears only when Refresh shows it, either
            // directly or after the delay.
            MenuTran.gameObject.SetActive(false);
        }

        public void OnDisable()
        {
        }

        private IEnumerator DelayShow(float delay)
        {
            yield return new WaitForSeconds(delay);

            MenuTran.gameObject.SetActive(true);
        }


    }
}
