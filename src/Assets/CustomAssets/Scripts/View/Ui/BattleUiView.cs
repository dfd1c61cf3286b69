using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// The battle window whose skill buttons the guide opens and closes.
    /// </summary>
    public class BattleUiView : Window<BattleUiModelView>
    {
        [SerializeField] protected GameObject SkillRoot;

        public void SetSkill(bool open)
        {
            SkillRoot.SetActive(open);
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
        }
    }
}
