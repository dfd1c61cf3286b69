/*
 * Plays one-shot sound effects through a pool of AudioSources used in turn, and switches
 * background music with a fade. PlaySoundEffect checks a small clip cache and plays at once on a
 * hit. On a miss it loads the clip asynchronously and plays it in the callback, which then caches
 * it. BackgroundMusicTweenTo loads a clip asynchronously and hands it to a MusicSwitch added to
 * the object carrying the AudioListener.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    public class AudioManager : Singleton<AudioManager>
    {
        /// <summary>
        /// Capacity of the clip cache: with five paths cached, adding a sixth evicts the entry with
        /// the smallest VisitTime.
        /// </summary>
        private const int MaxCount = 5;
        private Dictionary<string, AudioValue> _cacheAudioClip = new Dictionary<string, AudioValue>();
        public List<AudioSource> SourcePool = new List<AudioSource>();
        /// <summary>
        /// Index of the pool source the next effect uses, wrapping at the pool size: with three
        /// sources it runs 0, 1, 2, 0.
        /// </summary>
        private int _lastTriggerredAudio;
        public AudioListener CamerAudioListenerListener;

        private struct AudioValue
        {
            public AudioValue(float visitTime, AudioClip clip)
            {
                this = new AudioValue();
                VisitTime = visitTime;
                Clip = clip;
            }
            /// <summary>
            /// Set only when the entry is created and not refreshed by FindAudioClip, so eviction
            /// removes the path cached earliest.
            /// </summary>
            public float VisitTime { get; private set; }
            public AudioClip Clip;
        }


        private AudioClip FindAudioClip(string path)
        {
            if (_cacheAudioClip == null)
            {
                _cacheAudioClip = new Dictionary<string, AudioValue>();
            }
            AudioClip clip = null;
            if (_cacheAudioClip.ContainsKey(path))
            {
                clip = _cacheAudioClip[path].Clip;
            }

            return clip;
        }


        private void InsterOneClip(string path, AudioClip clip)
        {
            if (_cacheAudioClip == null)
            {
                _cacheAudioClip = new Dictionary<string, AudioValue>();
            }
            if (_cacheAudioClip.Count < MaxCount)
            {
                _cacheAudioClip[path] = new AudioValue(Time.time, clip);
            }
            else
            {
                // Starting from float.MaxValue makes the first entry the initial candidate, and
                // the scan keeps the smallest time. Example: with paths cached at 1, 2, 3, 4 and 5
                // seconds, the one from second 1 is removed.
                var revisitPath = string.Empty;
                var maxTime = float.MaxValue;
                foreach (var item in _cacheAudioClip)
                {
                    if (item.Value.VisitTime < maxTime)
                    {
                        maxTime = item.Value.VisitTime;
                        revisitPath = item.Key;
                    }
                }

                _cacheAudioClip.Remove(revisitPath);
                _cacheAudioClip.Add(path, new AudioValue(Time.time, clip));
            }
        }


        private void _OnPlayEffect(string path, AudioClip clip)
        {
            if (SourcePool == null)
            {
                SourcePool = new List<AudioSource>();
            }
            // With no sources, or an index at or past the pool end, the effect is skipped and its
            // clip is not cached.
            if (SourcePool.Count <= _lastTriggerredAudio)
            {
                return;
            }
            AudioSource sourceAu = SourcePool[_lastTriggerredAudio];
            _lastTriggerredAudio = (_lastTriggerredAudio + 1) % SourcePool.Count;
            // PlayOneShot lets a reused source overlap its earlier sound instead of cutting it
            // off; the volume scale is 2.
            sourceAu.PlayOneShot(clip, 2);
            if (null == FindAudioClip(path))
            {
                InsterOneClip(path, clip);
            }
        }


        public void SetCamera(UnityEngine.Camera targetCamera)
        {
            CamerAudioListenerListener = targetCamera.gameObject.GetComponent<AudioListener>();
            if (null == CamerAudioListenerListener)
            {
                CamerAudioListenerListener = targetCamera.gameObject.AddComponent<AudioListener>();
            }
        }
     
        public void BackgroundMusicTweenTo(string background)
        {                       
            Res.Assets.LoadAsync<AudioClip>(background, (asset) =>
                {
                    _OnDownLoadBgMusic(background, asset);
                }
                , true);
        }


        /// <summary>
        /// 播放音效,依次取出池中的Source播放
        /// </summary>
        /// <param name="soundShot"></param>
        public void PlaySoundEffect(string soundShot)
        {
            AudioClip clip = FindAudioClip(soundShot);
            if (null != clip)
            {
                _OnPlayEffect(soundShot, clip);
            }
            else
            {
                Res.Assets.LoadAsync<AudioClip>(soundShot, (asset) =>
                {
                    _OnPlayEffect(soundShot, asset);
                }
                , true);
            }
        }


        private void _OnDownLoadBgMusic(string path, AudioClip clip)
        {
            // Without a listener yet, this object's own Camera is used if it has one; otherwise
            // the loaded music is not played.
            if (null == CamerAudioListenerListener)
            {
                if (null != GetComponent<UnityEngine.Camera>())
                {
                    SetCamera(GetComponent<UnityEngine.Camera>());
                }
                if (null == CamerAudioListenerListener)
                {
                    return;
                }
            }
            var sourceBase = CamerAudioListenerListener.GetComponent<AudioSource>();
            // MusicSwitch removes itself when the object has no AudioSource, so one is added
            // first.
            if (null == sourceBase)
            {                
                CamerAudioListenerListener.gameObject.AddComponent<AudioSource>();
            }
            // Each call adds another MusicSwitch, which fades out the current clip and fades in
            // the new one.
            var fadeSource = CamerAudioListenerListener.gameObject.AddComponent<MusicSwitch>();
            fadeSource.TargetAudioClip = clip;
            fadeSource.StartPlay();
        }
    }
}
