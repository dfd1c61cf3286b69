/*
 * Refresh first destroys every child of the scroll content. It then asks ModelView for the battle
 * mails and builds one toggle per mail, with the mail's title in the toggle's child Text. Turning
 * a toggle on passes that toggle's mail to Report. The back button's listener is added on enable
 * and removed on disable, so it is attached at most once.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.ModelView.Ui.Mail;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Mail
{
    /// <summary>
    /// The BattleMailList window: the battle mails as toggles; the chosen one is shown in the
    /// report panel beside them (the first one when the list is refreshed).
    /// </summary>
    public class BattleMailList : Window<BattleMailListModelView>
    {
        [SerializeField] protected Button BackButton;
        [SerializeField] protected ScrollRect Scroll;
        [SerializeField] protected Toggle MailTogglePrefab;
        [SerializeField] protected BattleMailReport Report;

        protected void OnEnable()
        {
            BackButton.onClick.AddListener(OnBackClick);
        }

        protected void OnDisable()
        {
            BackButton.onClick.RemoveListener(OnBackClick);
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
            // Counts down so each index still names a child while the old toggles are removed.
            for (int i = Scroll.content.childCount - 1; i >= 0; i--)
            {
                Destroy(Scroll.content.GetChild(i).gameObject);
            }
            var mails = ModelView.GetBattleMail();
            // An empty list hides the report and returns before mails[0] would be read.
            if (mails.Count == 0)
            {
                Report.HideMailContent();
                return;
            }
            foreach (var mail in mails)
            {
                var toggle = Instantiate(MailTogglePrefab, Scroll.content, false);
                var text = toggle.GetComponentInChildren<Text>();
                if (text != null)
                {
                    text.text = mail.Title;
                }
                // Each listener captures its own mail, so a toggle always shows the mail it was
                // built for.
                ProtoMailInfo shown = mail;
                toggle.onValueChanged.AddListener(isOn =>
                {
                    if (isOn)
                    {
                        Report.SetData(shown);
                    }
                });
            }
            // No toggle is switched on here, so the first report is shown by a direct call.
            Report.SetData(mails[0]);
        }

        private void OnBackClick()
        {
            Close(WindowAni.CloseAniNone);
        }
    }
}
