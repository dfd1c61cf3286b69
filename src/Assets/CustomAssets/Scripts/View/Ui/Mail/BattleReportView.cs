/*
 * Window bound to BattleReportModelView. Refresh writes both players' names and map positions from
 * the model view's current mail. The back button closes the window without animation, and the
 * battle-back button only writes a log line. Listeners are attached while the window is enabled
 * and detached when it is disabled.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.ModelView.Ui.Mail;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Mail{
    public class BattleReportView : Window<BattleReportModelView>{
        [SerializeField] protected Button BackButton;
        [SerializeField] protected Button BattleBackButton;
        [SerializeField] protected Image PlayerPic1;
        [SerializeField] protected Text PlayerName1;
        [SerializeField] protected Text PlayerPos1;
        [SerializeField] protected Image PlayerPic2;
        [SerializeField] protected Text PlayerName2;
        [SerializeField] protected Text PlayerPos2;
        [SerializeField] protected BattleMailAttrCell CombatEffect;
        [SerializeField] protected BattleMailAttrCell Eliminate;
        [SerializeField] protected BattleMailAttrCell Loss;
        [SerializeField] protected BattleMailAttrCell Injured;
        [SerializeField] protected BattleMailAttrCell Survive;
        protected override void Refresh(object dataChangedInfos = null){
            // Exactly two players are required, and they are read by index 0 and 1, not by their
            // type field. players itself is not null-checked, and when the check fails the labels
            // keep their previous values.
            if (ModelView.CurrentMailInfo != null && ModelView.CurrentMailInfo.BattleContent != null && ModelView.CurrentMailInfo.BattleContent.players.Length == 2) {
                var player1=ModelView.CurrentMailInfo.BattleContent.players[0];
                PlayerName1.text = player1.name;
                // For x = 12 and y = 34, the label reads "X:12 Y:34".
                PlayerPos1.text = string.Format("X:{0} Y:{1}",player1.x,player1.y);
                var player2=ModelView.CurrentMailInfo.BattleContent.players[1];
                PlayerName2.text = player2.name;
                PlayerPos2.text = string.Format("X:{0} Y:{1}",player2.x,player2.y);
            }
        }

        protected void OnEnable(){
            // Paired with the removals in OnDisable so that repeated enable/disable cycles never
            // add a second handler.
            BackButton.onClick.AddListener(CloseWindow);
            BattleBackButton.onClick.AddListener(BattleBackPlay);
           }

        protected void OnDisable(){
            BackButton.onClick.RemoveListener(CloseWindow);
            BattleBackButton.onClick.RemoveListener(BattleBackPlay);
        }

        private void CloseWindow(){
            // Closes with no animation and no callback.
            Close(WindowAni.CloseAniNone, null);
        }

        private void BattleBackPlay(){
            // The battle-back button only logs; it does not start a replay.
            Debug.Log("BattleReportPlay");
        }
    }
}
