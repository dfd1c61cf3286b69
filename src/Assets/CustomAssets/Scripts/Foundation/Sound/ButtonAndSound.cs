/*
 * Button that plays a click sound through the SoundData singleton and then passes the click on, or
 * plays only an error sound when CanPress is false, so onClick fires only while CanPress is true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Foundation.Common;

namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    public class ButtonAndSound : Button
    {
        [SerializeField]
        private ButtonSound PressSound;

        [SerializeField]
        public bool CanPress = true;

        [SerializeField]
        private ButtonSound PressErrSound = ButtonSound.SFX_Error;
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (CanPress)
            {
                Singleton<SoundData>.Instance.PlayButtonSound(PressSound);
                base.OnPointerClick(eventData);
            }
            else 
            {
                Singleton<SoundData>.Instance.PlayButtonSound(PressErrSound); 
            }
        }

        /// <summary>
        /// Submit events are swallowed, so a keyboard or gamepad submit neither sounds nor clicks.
        /// </summary>
        public override void OnSubmit(BaseEventData eventData) { }
    }
}
