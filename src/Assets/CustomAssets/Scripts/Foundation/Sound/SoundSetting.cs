/*
 * Binds a UI Toggle to a saved on/off choice for either music or effects and mirrors it into
 * SoundData's BgMusic or EffectMusic flag. Start loads the saved value into the toggle, and
 * setSound writes the toggle back and saves it.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    public class SoundSetting : MonoBehaviour
    {

        [SerializeField] protected SoundTypeContral Sound;

        private void Start()
        {
            // The key is "MusicSetting" followed by the enum value's name. A stored 0 means on,
            // and GetInt returns 0 for a key that was never saved, so the toggle starts on.
            GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("MusicSetting" + Sound) == 0 ? true : false;
            if (Sound == SoundTypeContral.music)
            {
                Singleton<SoundData>.Instance.BgMusic = GetComponent<Toggle>().isOn;
            }
            else
            {
                Singleton<SoundData>.Instance.EffectMusic = GetComponent<Toggle>().isOn;
            }
        }

        /// <summary>
        /// Saves the inverted flag: on is stored as 0 and off as 1.
        /// </summary>
        public void setSound()
        {
            if (Sound == SoundTypeContral.music)
            {
                Singleton<SoundData>.Instance.BgMusic = GetComponent<Toggle>().isOn;
                PlayerPrefs.SetInt("MusicSetting" + Sound, Singleton<SoundData>.Instance.BgMusic ? 0 : 1);
            }
            else
            {
                Singleton<SoundData>.Instance.EffectMusic = GetComponent<Toggle>().isOn;
                PlayerPrefs.SetInt("MusicSetting" + Sound, Singleton<SoundData>.Instance.EffectMusic ? 0 : 1);
            }
        }
    }
}
