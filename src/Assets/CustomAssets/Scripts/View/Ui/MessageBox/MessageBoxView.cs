/*
 * Implements the message-box and float-tip handlers. Awake registers them with MessageBoxManager.
 * ShowMessage stores the info, shows the box and lets Refresh set the texts and button visibility.
 * The confirm, cancel and background buttons hide the box before posting any action. ShowFloatTip
 * shows a tip that a coroutine hides after two seconds, and a new tip restarts that timer.
 */
using System;
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Tip;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.MessageBox{
    public class MessageBoxView : MonoBehaviour{
        [SerializeField] protected GameObject Contents;
        [SerializeField] protected Text MessageTitleText;
        [SerializeField] protected Text MessageContentText;
        [SerializeField] protected Button ConfirmButton;
        [SerializeField] protected Button CancelButton;
        [SerializeField] protected Button BackGroundButton;


        [SerializeField] protected GameObject BoxView;
        [SerializeField] protected GameObject FloatView;
        [SerializeField] protected Text FloatTipText;

        /// <summary>
        /// Static, so it is shared by every instance; whichever instance ran Refresh last decides
        /// what confirm runs everywhere.
        /// </summary>
        private static Action _confirmAction;

        public MessageBoxInfo MessageInfo;
        private IEnumerator _hideFloatTipEnumerator;

        protected void Awake(){
            // Handlers are passed in the order float tip, message, hide.
            Singleton<MessageBoxManager>.Instance.SetHandleFun(
                ShowFloatTip,ShowMessage,HideBox);
        }

        public bool ShowMessage(MessageBoxInfo messageInfo) {
            MessageInfo = messageInfo;
            BoxView.SetActive(true);
            Refresh();
            return true;
        }
        public bool ShowFloatTip(string tip) {
            FloatView.SetActive(true);
            FloatTipText.text = tip;

            // Stopping the pending hide gives each new tip a full two seconds: tip A at t=0 and
            // tip B at t=1.5 hide at t=3.5, not at t=2.
            if (_hideFloatTipEnumerator != null) {
                StopCoroutine(_hideFloatTipEnumerator);

            }
            _hideFloatTipEnumerator = HideFloatTip();
            StartCoroutine(_hideFloatTipEnumerator);
            return true;
        }

        public bool HideBox() {
            BoxView.SetActive(false);
            return true;
        }

        private void Refresh(){
            MessageTitleText.text = MessageInfo.Title;
            MessageContentText.text = MessageInfo.Contents;
            
            // The localized default label is used unless ConfirmText is non-empty.
            var confirm = LangUtil.GetString("UI_Common_Confrim");
            if (!string.IsNullOrEmpty(MessageInfo.ConfirmText)) {
                confirm = MessageInfo.ConfirmText;
            }
            ConfirmButton.GetComponentInChildren<Text>(true).text = confirm;
            // Cancel text has no default and is used as given.
            CancelButton.GetComponentInChildren<Text>(true).text = MessageInfo.CancelText;
            _confirmAction = MessageInfo.ConfirnAction;
            // Each button is shown only when it has an action, so a box with neither action can
            // only be closed by the background, and only when DontClose is false.
            if (MessageInfo.CancelAction == null){
                CancelButton.gameObject.SetActive(false);
            } else {
                CancelButton.gameObject.SetActive(true);
            }
            if (_confirmAction == null){
                ConfirmButton.gameObject.SetActive(false);
            } else{
                ConfirmButton.gameObject.SetActive(true);
            }
        }
        
        protected void OnEnable(){
            ConfirmButton.onClick.AddListener(OnConfirmButtonClick);
            BackGroundButton.onClick.AddListener(OnBackGroundButtonClick);
            CancelButton.onClick.AddListener(OnCancelButtonClick);
        }

        protected void OnDisable(){
            ConfirmButton.onClick.RemoveListener(OnConfirmButtonClick);
            BackGroundButton.onClick.RemoveListener(OnBackGroundButtonClick);
            CancelButton.onClick.RemoveListener(OnCancelButtonClick);
        }

        private void OnBackGroundButtonClick(){
            // DontClose keeps the box open on background taps.
            if (!MessageInfo.DontClose){
                HideBox();
            }
        }

        private void OnConfirmButtonClick(){
            // Hiding first means any box the action opens is not hidden afterwards by this
            // handler.
            HideBox();
            if (_confirmAction != null){

                Utility.SafePostEvent(_confirmAction);
            }
        }

        private void OnCancelButtonClick(){
            HideBox();
            // Reads CancelAction from MessageInfo at click time, while confirm uses the copy taken
            // in Refresh.
            if (MessageInfo.CancelAction != null){
                
                Utility.SafePostEvent(MessageInfo.CancelAction);
            }
        }

        private IEnumerator HideFloatTip(){
            // WaitForSeconds runs on scaled time, so the tip stays visible while the time scale is
            // zero.
            yield return new WaitForSeconds(2);
            FloatView.SetActive(false);
        }
    }
}
