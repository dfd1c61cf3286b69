/*
 * Adds click sounds to a Button on the same GameObject. Each pointer click plays NormalSound
 * through SoundManager when the button is interactable and ErrorSound when it is not, so disabled
 * buttons still give feedback.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.Sound
{    
    public class ButtonSoundController : UiSoundController, IPointerClickHandler
    {
        [SerializeField]
        protected string NormalSound = "Ui_Default_NormalSound";

        [SerializeField]
        protected string ErrorSound = "Ui_Default_ErrorSound";

        private bool _canPlay;

        private Button _buttonObj;

        
        public void OnPointerClick(PointerEventData eventData)
        {
            // The Button is looked up on the first click and cached, so the object must carry one.
            if( _buttonObj == null )
            {
                _buttonObj = this.gameObject.GetComponent<Button>();
            }
            _canPlay = _buttonObj.interactable;
            if( _canPlay )
            {
                SoundManager.PlayAudioEffect(NormalSound);
            }
            else
            {
                SoundManager.PlayAudioEffect(ErrorSound);
            }

        }
        
    
    }
}
