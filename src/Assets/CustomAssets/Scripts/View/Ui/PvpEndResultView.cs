/*
 * Fills the end-of-battle result window from the current mail record in WorldMapData: the two
 * player panels, the win or defeat title, localized army-type labels, the time, the map position
 * and the reward items. ShowResult runs only through Refresh, while the replay and exit buttons,
 * wired in Start, close the window and load another scene.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.Ui.Mail;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class PvpEndResultView : Window<PvpEndResultModelView>
    {
        [SerializeField]protected Button ReplayBtn;
        [SerializeField]protected Button ExitBtn;
        [SerializeField]protected Text ResultText;
        [SerializeField]protected GameObject RewardContent;
        [SerializeField]protected GameObject RewardItemPrefab;
        [SerializeField]protected Text PlaceTxt;
        [SerializeField]protected Text TimeTxt;
        [SerializeField]protected Text SoldierTypeText;
        [SerializeField]protected Text TankTypeText;
        [SerializeField]protected Text MechaTypeText;
        [SerializeField]protected Text PlaneTypeText;
        [SerializeField]protected BattleMailPlayer BattleMailPlayer1;
        [SerializeField]protected BattleMailPlayer BattleMailPlayer2;

        private ProtoMailInfo _pmi = null;
        
        protected void Start()
        {
            ReplayBtn.onClick.AddListener(OnReplayClick);
            ExitBtn.onClick.AddListener(OnExitClick);
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
            ShowResult();
        }

        /// <summary>
        /// The window closes first, then the PVP scene is reloaded by name.
        /// </summary>
        void OnReplayClick()
        {
            Close();
            Singleton<SceneLoadManager>.Instance.ReLoadScene("PVPScene");
        }

        /// <summary>
        /// Closes the HUD window, moves the scene loader to the playback-complete state and
        /// switches back to the world music before the window closes itself.
        /// </summary>
        void OnExitClick()
        {
            CODWindowManager.Instance.CloseWindow(UiViewEnum.PvpHudView);
            Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.PvpPlaybackComplete);
            SoundManager.PlayBgAudio("world_BGM02", 0.5f);
            SoundManager.SetBgmVolume(1f, 0f); 
            Close();
        }

        private void ShowResult()
        {
            // With no current mail the method returns before touching any text, so the labels keep
            // whatever they showed before.
            _pmi = NoObjSingleton<WorldMapData>.Instance.CurrentMailData;
            if (_pmi == null) return;
            bool win = false;
            // win comes from the entry whose id matches the local player; if none matches, it
            // stays false and the defeat title is shown. Type 0 goes to the first panel and type 1
            // to the second. A later entry of the same type overwrites an earlier one, and any
            // other type is ignored.
            foreach (var p in _pmi.BattleContent.players)
            {
                if (NoObjSingleton<PlayerData>.Instance.Id == p.id)
                {
                    win = p.win;
                }

                if (p.type == 0)
                {
                    BattleMailPlayer1.SetData(p);
                }

                if (p.type == 1)
                {
                    BattleMailPlayer2.SetData(p);
                }
            }
            SoldierTypeText.text = LangUtil.GetString("IDS_Name_ArmyType_Soldier");
            TankTypeText.text = LangUtil.GetString("IDS_Name_ArmyType_Tank");
            MechaTypeText.text = LangUtil.GetString("IDS_Name_ArmyType_Mecha");
            PlaneTypeText.text = LangUtil.GetString("IDS_Name_ArmyType_Plane");
            TimeTxt.text = CommonUtils.TimeFormatYYYY_M_D_H_M(_pmi.RecTime / 1000);
            ResultText.text = LangUtil.GetString(win?"UI_Mail_Detail_Title_Assault_Win" : "UI_Mail_Detail_Title_Assault_Defeated");
            // Without a tile coordinate, the position text is left as it was.
            if (_pmi.TileCoordinate != null)
            {
                PlaceTxt.text = LangUtil.GetString("UI_Mail_Detail_Position", _pmi.TileCoordinate.X.ToString(), _pmi.TileCoordinate.Z.ToString());
            }

            // Each reward adds a new cell after RewardContent's existing children, and nothing
            // here removes cells from an earlier Refresh. A prefab instance without RewardItemCell
            // is still added but left blank.
            foreach (var reward in _pmi.Rewards)
            {
                GameObject itemObj = Foundation.Common.Utility.AddChildGameObjectAsLastSibling(RewardItemPrefab,RewardContent.transform);
                RewardItemCell item = itemObj.GetComponent<RewardItemCell>();
                if (item != null)
                {
                    item.SetData(CODUtil.GetResIconByType(reward.Type), reward.Value);
                }
            }
        }
    }
}
