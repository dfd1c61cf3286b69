/*
 * Displays one battle-report mail. SetData fills the two player panels by side type, picks the win
 * or defeat title, and sets the time, position and army-type labels. It also rebuilds the reward
 * cells, destroying the ones from the previous mail first. The play button sends a replay request
 * through PomeloClient using the stored mail's report id. The response callback stores the mail
 * and the parsed PushPvpStart in WorldMapData, then loads the playback scene. _currentMail is the
 * state shared between SetData, the click handler and the callback.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.View.World;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Mail{
    public class BattleMailReport : MonoBehaviour{
        [SerializeField] protected Button PlayButton;
        [SerializeField] protected Text WarPos;
        [SerializeField] protected Text WarTime;
        [SerializeField] protected Text WarResult;
        [SerializeField] protected Text SoldierTypeText;
        [SerializeField] protected Text TankTypeText;
        [SerializeField] protected Text MechaTypeText;
        [SerializeField] protected Text PlaneTypeText;
        [SerializeField] protected GameObject MailContent;
        [SerializeField] protected GameObject RewardContent;
        [SerializeField] protected GameObject RewardItemPrefab;
        [SerializeField] protected BattleMailPlayer BattleMailPlayer1;
        [SerializeField] protected BattleMailPlayer BattleMailPlayer2;

        /// <summary>
        /// Set by every SetData call, even when the data fails the guard, so the play button always
        /// acts on the most recently passed mail.
        /// </summary>
        private ProtoMailInfo _currentMail;

        /// <summary>
        /// Reward cell instances spawned for the current mail; they are destroyed at the start of
        /// the next valid SetData so cells do not pile up.
        /// </summary>
        private readonly List<GameObject> _rewardItemList = new List<GameObject>();

        /// <summary>
        /// MailContent is shown even when the guard below fails; in that case every label and
        /// reward cell keeps whatever the previous mail set.
        /// </summary>
        public void SetData(ProtoMailInfo mailInfo){
            _currentMail = mailInfo;
            MailContent.SetActive(true);
            // At least two players are needed, but more are accepted; if two players share a type,
            // the later one overwrites that panel.
            if (mailInfo!=null&&mailInfo.BattleContent!=null&&mailInfo.BattleContent.players!=null&&mailInfo.BattleContent.players.Length>=2){
                foreach (var information in mailInfo.BattleContent.players){
                    if (information.type== 0){
                        BattleMailPlayer1.SetData(information);
                    }
                    if (information.type == 1){
                        BattleMailPlayer2.SetData(information);
                    }
                }
                //修正服务器发的胜利失败的问题
                string winStr = string.Empty;
                // When the local player attacked, the type 0 player's win flag picks an Assault
                // key; otherwise the type 1 player's flag picks a Defense key. If no player has
                // the needed type, winStr keeps its initial value.
                if (mailInfo.SelfAttackSide()){
                    foreach (var information in mailInfo.BattleContent.players){
                        if (information.type == 0){
                            winStr = information.win ? "UI_Mail_List_Title_Assault_Win" : "UI_Mail_List_Title_Assault_Defeated";
                        }
                    }
                }
                else{
                    foreach (var battlePlayer in mailInfo.BattleContent.players){
                        if (battlePlayer.type == 1){
                            winStr = battlePlayer.win ? "UI_Mail_Detail_Title_Defense_Win" : "UI_Mail_Detail_Title_Defense_Defeated";
                        }
                    }
                }
                // RecTime is divided by 1000 with integer division before formatting, so 90,500
                // becomes 90 and the remainder is dropped.
                WarTime.text = CommonUtils.TimeFormatYYYY_M_D_H_M(mailInfo.RecTime / 1000L);
                WarResult.text = LangUtil.GetString(winStr);
                SoldierTypeText.text = LangUtil.GetString("IDS_Name_ArmyType_Soldier");
                TankTypeText.text = LangUtil.GetString("IDS_Name_ArmyType_Tank");
                MechaTypeText.text = LangUtil.GetString("IDS_Name_ArmyType_Mecha");
                PlaneTypeText.text = LangUtil.GetString("IDS_Name_ArmyType_Plane");
                // Without a tile coordinate, WarPos keeps its previous text.
                if (mailInfo.TileCoordinate != null) {
                    WarPos.text = LangUtil.GetString("UI_Mail_Detail_Position",mailInfo.TileCoordinate.X.ToString(),mailInfo.TileCoordinate.Z.ToString());
                }
                foreach (var go in _rewardItemList){
                    Destroy(go);
                }
                _rewardItemList.Clear();
                // Rewards is iterated without a null check.
                foreach (var reward in mailInfo.Rewards) {
                    var item = Utility.AddChildGameObjectAsLastSibling(RewardItemPrefab, RewardContent.transform);
                    _rewardItemList.Add(item);
                    // The item is already in _rewardItemList, so it is destroyed later even if it
                    // has no RewardItemCell.
                    var itemCell = item.GetComponent<RewardItemCell>();
                    if (itemCell != null){
                        itemCell.SetData(CODUtil.GetResIconByType(reward.Type), reward.Value);
                    }
                }
                
            }
        }

        public void HideMailContent(){
            MailContent.SetActive(false);
        }

        protected void OnEnable(){
            // The click handler disables the button, so re-enabling here makes a reshown panel
            // clickable again; the listener added here is removed in OnDisable so it never stacks.
            PlayButton.enabled = true;
            PlayButton.onClick.AddListener(OnPlayReportClick);
        }

        protected void OnDisable(){
            PlayButton.onClick.RemoveListener(OnPlayReportClick);
        }

        private void OnPlayReportClick(){
            // Disabled before the request so repeated taps cannot send duplicate replay requests.
            PlayButton.enabled = false;
            if (_currentMail != null && _currentMail.BattleContent != null){
                var req=new ReqPvpReplay{BattleId = _currentMail.BattleContent.reportId};
                NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqPvpReplay, req, RequestCallback);
            } else{
                EDebug.Log("mail error");
            }
        }

        /// <summary>
        /// Mail and replay data are stored before LoadScene so the playback scene can read them
        /// from WorldMapData.
        /// </summary>
        private void RequestCallback(byte[] obj){
            NoObjSingleton<WorldMapData>.Instance.CurrentMailData = _currentMail;
            NoObjSingleton<WorldMapData>.Instance.CurrentPvpData =PushPvpStart.Parser.ParseFrom(obj);
            Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.PvpPlaybackEnter);
        }
    }
}
