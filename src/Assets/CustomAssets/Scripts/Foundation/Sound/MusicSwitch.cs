/*
 * Fades the AudioSource on its own GameObject from its current clip to TargetAudioClip, then
 * removes itself. Set TargetAudioClip and call StartPlay; Update does nothing until then. Volume
 * falls linearly to zero over FadeOutTime. The clip is then swapped and looped, and the volume
 * rises to TargetVolume over FadeInTime.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    class MusicSwitch : MonoBehaviour
    {
        public float TargetVolume = 2.0f;
        public AudioClip TargetAudioClip;
        public float FadeOutTime = 1.0f;
        public float FadeInTime = 1.0f;

        private float _startVolume = 2.0f;
        private float _startTime;

        private AudioSource _compAudio;

        private bool _newMusicLoaded = false;

        private bool _begin = false;


        public void StartPlay()
        {
            _compAudio = transform.gameObject.GetComponent<AudioSource>();
            if (null == _compAudio)
            {
                Destroy(this);
                return;
            }
            // With no current clip there is nothing to fade out, and with no target there is
            // nothing to fade in, so that phase takes zero time.
            if (null == _compAudio.clip)
            {
                FadeOutTime = 0;
            }
            if (null == TargetAudioClip)
            {
                FadeInTime = 0;
            }
            _startTime = Time.time;
            _startVolume = _compAudio.volume;
            _newMusicLoaded = false;
            _begin = true;
        }


        public void Update()
        {
            if (null == _compAudio)
            {
                return;
            }
            if (false == _begin)
            {
                return;
            }
            if (Time.time < _startTime + FadeOutTime)
            {
                // Example: a start volume of 1 and a FadeOutTime of 1 give a volume of 0.5 after
                // half a second.
                float t = (Time.time - _startTime) / FadeOutTime;
                _compAudio.volume = _startVolume * (1 - t);
            }
            else if (Time.time < _startTime + FadeOutTime + FadeInTime || (false == _newMusicLoaded && null != TargetAudioClip))
            {
                // The swap runs once. The extra test in the condition makes it happen even when
                // one frame jumps past both fade windows. The old clip object is destroyed, not
                // just replaced.
                if (_newMusicLoaded == false)
                {
                    Destroy(_compAudio.clip);
                    _compAudio.clip = TargetAudioClip;
                    _compAudio.loop = true;
                    _compAudio.Play();
                    _newMusicLoaded = true;
                }

                float t = FadeInTime > 0 ? Mathf.Min(1, (Time.time - _startTime - FadeOutTime) / FadeInTime) : 1;
                _compAudio.volume = TargetVolume * t;
            }
            else
            {
                Destroy(this);
            }
        }
    }
}
