/*
 * Implements one logical button that swaps between two real buttons. The State property chooses
 * which button is visible and receives the Title text, and the other button is hidden. Both
 * buttons call OnClick, which runs OnClickEnable or OnClickDisable according to the current State.
 * Layout is redone only when State or Title changes to a different value, so the Button property
 * stays null until one of them has actually changed.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Components
{
    public class CommonButton : MonoBehaviour
    {
        [HideInInspector]
        public Action OnClickDisable;

        [HideInInspector]
        public Action OnClickEnable;

        /// <summary>
        /// Both buttons must be assigned, because OnEnable subscribes to them before any layout
        /// happens.
        /// </summary>
        public Button EnableButton;
        public Button DisableButton;

        private CommonButtonState TheState;
        private string TheTitle;

        private Button TheButton;

        public CommonButtonState State
        {
            get { return TheState; }
            set
            {
                if (TheState == value)
                {
                    return;
                }
                TheState = value;

                ButtonLayout();
            }
        }

        public string Title
        {
            get { return TheTitle; }
            set
            {
                if (TheTitle == value)
                {
                    return;
                }
                TheTitle = value;

                ButtonLayout();
            }
        }

        public Button Button
        {
            get { return TheButton; }
        }

        private void ButtonLayout()
        {
            // The shown button is EnableButton in the Enable state and DisableButton otherwise.
            // The hidden one is picked the opposite way.
            TheButton = TheState == CommonButtonState.Enable ? EnableButton : DisableButton;

            Button button = TheState == CommonButtonState.Disable ? EnableButton : DisableButton;

            TheButton.gameObject.SetActive(true);
            // The title is written into the first Text found under the shown button.
            TheButton.GetComponentInChildren<Text>().text = TheTitle;

            button.gameObject.SetActive(false);
        }

        protected void OnEnable()
        {
            EnableButton.onClick.AddListener(OnClick);
            DisableButton.onClick.AddListener(OnClick);
        }

        protected void OnDisable()
        {
            // RemoveAllListeners removes every listener on these buttons, including any added
            // outside this class.
            EnableButton.onClick.RemoveAllListeners();
            DisableButton.onClick.RemoveAllListeners();
        }

        private void OnClick()
        {
            // A click with no callback set for the current state does nothing.
            if (TheState == CommonButtonState.Enable && OnClickEnable != null)
            {
                OnClickEnable();
            }
            else if (TheState == CommonButtonState.Disable && OnClickDisable != null)
            {
                OnClickDisable();
            }
        }
    }
}
