using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// The popup announcing the start of a PVP battle; it closes itself ShowSeconds after opening.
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
        }
    }
}
