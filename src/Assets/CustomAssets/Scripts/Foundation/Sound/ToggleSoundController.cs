/*
 * Plays the effect named by NormalSound through SoundManager each time the pointer clicks this UI
 * element.
 */
using Assets.CustomAssets.Scripts.Foundation.Sound;
using UnityEngine;
using UnityEngine.EventSystems;
namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    public class ToggleSoundController : UiSoundController,IPointerClickHandler
    {
        /// <summary>
        /// Must match a clip name SoundManager loaded; any other name makes each click only log a
        /// warning.
        /// </summary>
        [SerializeField] protected string NormalSound = "Ui_Default_NormalSound";
    
        public void OnPointerClick(PointerEventData eventData)
        {
            SoundManager.PlayAudioEffect(NormalSound);
        }

    }
}
