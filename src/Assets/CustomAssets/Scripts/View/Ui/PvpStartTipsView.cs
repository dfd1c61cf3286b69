using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.PvpBattle;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// The popup announcing the start of a PVP battle; it closes itself ShowSeconds after opening and then
    /// tells the battle field that the tips are done, so the battle may start.
    /// </summary>
    public class PvpStartTipsView : Window<PvpStartTipsModelView>
    {
        [SerializeField] protected float ShowSeconds = 2f;

        public override void Open(object param = null)
        {
            base.Open(param);
            StopAllCoroutines();
            StartCoroutine(CloseLater());
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
        }

        private IEnumerator CloseLater()
        {
            yield return new WaitForSeconds(ShowSeconds);
            Close();
            Utility.SafePostEvent(BattleFieldView.OnTipsReady);
        }
    }
}
