/*
 * Loads every AudioClip from the Resources "Audios" folder into a static table keyed by clip name
 * when the singleton wakes. It then plays those clips by name, either as looping background music
 * on one dedicated AudioSource or as effects on AudioSources added to the manager's own
 * GameObject. Effect sources are tracked in _soundDic so they can be reused once idle, and
 * stopped, re-volumed or destroyed together. A background switch runs a coroutine on the singleton
 * that mutes the current track, waits, then starts whichever clip name is current when the wait
 * ends. All state is static, so nothing plays until Awake has filled the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    public class SoundManager : Singleton<SoundManager>
    {

        /// <summary>
        /// Keyed by AudioClip.name and filled with Add in Awake, so two clips with the same name
        /// under Audios make Awake throw.
        /// </summary>
        private static readonly Dictionary<string, AudioClip> SoundDictionary = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Maps an effect name to the source that last played it. A source displaced by a newer one
        /// is kept under "name#instanceId", so it is still stopped, re-volumed and reused.
        /// </summary>
        private static Dictionary<string, AudioSource> _soundDic = new Dictionary<string, AudioSource>();
        /// <summary>
        /// Added in Awake; while it is null, background play and volume calls do nothing to any
        /// source.
        /// </summary>
        private static AudioSource _bgAudioSource;
        /// <summary>
        /// Background volume, applied when a track starts and when SetBgmVolume is called.
        /// </summary>
        private static float _volume = 0.5f;
        /// <summary>
        /// Effect volume, applied to a source each time it plays an effect.
        /// </summary>
        private static float _sevolume = 0.5f;
        /// <summary>
        /// Name of the track PlayMusic will start. It is read when the delayed switch fires, not
        /// when it is requested, so the latest request wins.
        /// </summary>
        private static string _audioName = string.Empty;

        /// <summary>
        /// Sources paused by PauseAllMusic, waiting for ResumeAllMusic.
        /// </summary>
        private static List<AudioSource> _currentPlayingAudioSources = new List<AudioSource>();

        #region  播放背景音乐

        /// <summary>
        /// An unknown name only logs a warning and leaves the current music playing. A known name
        /// is recorded first, so two requests made within the delay both end by playing the later
        /// name.
        /// </summary>
        public static void PlayBgAudio(string audioName, float delayTime = 0.5f)
        {
            if (SoundDictionary.ContainsKey(audioName))
            {
                _audioName = audioName;
                EDebug.Log("Now is Playing:" + _audioName);
                if (_bgAudioSource == null) return;
                if (_bgAudioSource.isPlaying)
                {
                    // Runs on the singleton instance because static methods cannot start
                    // coroutines themselves.
                    Instance.StartCoroutine(DisBgAudio(delayTime));
                }
                else
                {
                    // PlayMusic does not wait, so with nothing playing the new track starts at
                    // once.
                    PlayMusic(delayTime);
                }
            }
            else
            {
                EDebug.LogWarning("=========> 没有找到背景音乐：" + audioName + " <==========");
            }
        }
        /// <summary>
        /// 停止背景音乐
        /// </summary>
        public static void StopBgAudio()
        {
            // Clearing the name means a delayed switch that is still pending finds no clip and
            // plays nothing.
            _audioName = string.Empty;
            if (_bgAudioSource != null)
            {
                _bgAudioSource.Stop();
            }
        }

        #endregion
        #region  播放音效  包括 UI动画 各种button等等

        /// <summary>
        /// Takes an idle tracked source or a new one, plays the clip at the effect volume, and
        /// records the source under the effect name.
        /// </summary>
        public static void PlayAudioEffect(string audioEffectName)
        {
            if (SoundDictionary.ContainsKey(audioEffectName))
            {
                AudioSource source = GetAudioSource();
                source.clip = SoundDictionary[audioEffectName];
                source.volume = _sevolume;
                source.Play();
                // Example: "click" is mapped to S1 and S2 is chosen. S1 moves to "click#<S1 id>"
                // and "click" now maps to S2. If the chosen source is S1 itself, the mapping is
                // left as it was.
                if (_soundDic.ContainsKey(audioEffectName))
                {
                    AudioSource previous = _soundDic[audioEffectName];
                    if (previous != null && previous != source)
                    {
                        _soundDic[audioEffectName + "#" + previous.GetInstanceID()] = previous;
                    }
                    _soundDic[audioEffectName] = source;
                }
                else
                {
                    _soundDic.Add(audioEffectName, source);
                }
            }
            else
            {
                EDebug.LogWarning("=========> 没有找到音效：" + audioEffectName + " <==========");
            }
        }

        //停止所有音效
        public static void StopAllEffectAudio()
        {
            // Covers displaced "#id" entries too, because they stay in the same dictionary.
            foreach (var item in _soundDic)
            {
                item.Value.Stop();
            }
        }

        public static void StopEffectAudio(string audioName)
        {
            // Missing or null entries are ignored, so stopping a name that never played is
            // harmless.
            if (!_soundDic.ContainsKey(audioName) || _soundDic[audioName] == null)
            {
                return;
            }
            _soundDic[audioName].Stop();
        }

        /// <summary>
        /// Also empties the clip table, so after this every play call, background included, only
        /// logs a warning. The background source is not in _soundDic and is not destroyed.
        /// </summary>
        public static void CleanAllEffectComponent()
        {
            SoundDictionary.Clear();
            StopAllEffectAudio();
            foreach (var keyValuePair in _soundDic)
            {
                Destroy(keyValuePair.Value);
            }
            _soundDic.Clear();
        }

        #endregion
        #region 相关设置

        /// <summary>
        /// Takes effect on the background source at once, and PlayMusic reapplies the stored value
        /// on the next track.
        /// </summary>
        public static void SetBgmVolume(float bgmvalue, float delayTime)
        {
            _volume = bgmvalue;
            if (_bgAudioSource != null)
            {
                _bgAudioSource.volume = _volume;
            }
        }

        /// <summary>
        /// Stops every tracked effect source as it updates the volume, so changing effect volume
        /// cuts off effects that are sounding.
        /// </summary>
        public static void SetSeVolume(float value, float delayTime)
        {
            _sevolume = value;

            foreach (var item in _soundDic)
            {
                item.Value.Stop();
                item.Value.volume = _sevolume;
            }
        }

        public static float GetBgmVolume()
        {
            return _volume;
        }

        public static float GetSeVolume()
        {
            return _sevolume;
        }

        #endregion

        #region 其他
        /// <summary>
        /// 暂停所有播放中的音乐
        /// </summary>
        public static void PauseAllMusic()
        {
            // Finds every active AudioSource in loaded scenes, this manager's own sources
            // included.
            AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
            foreach (var audioSource in audioSources)
            {
                if (audioSource.isPlaying)
                {
                    _currentPlayingAudioSources.Add(audioSource);
                    audioSource.Pause();
                }
            }
        }

        /// <summary>
        /// 继续播放之前播放的所有音乐
        /// </summary>
        public static void ResumeAllMusic()
        {
            foreach (var audioSource in _currentPlayingAudioSources)
            {
                // Skips sources that were destroyed while paused, because Unity's null check is
                // true for destroyed objects.
                if (audioSource == null)
                {
                    continue;
                }
                audioSource.Play();
            }
            _currentPlayingAudioSources.Clear();
        }

        #endregion


        protected override void Awake()
        {
            // A second SoundManager throws here, before base.Awake runs.
            if (InstanceField != null)
            {
                throw new Exception("InstanceField must have only one");
            }
            base.Awake();
            AudioClip[] acs = Resources.LoadAll<AudioClip>("Audios");

            //背景音乐
            _bgAudioSource = gameObject.AddComponent<AudioSource>();
            // Only the background source loops; effect sources keep the default and play once.
            _bgAudioSource.loop = true;

            //将资源添加到字典里
            foreach (AudioClip ac in acs)
            {
                SoundDictionary.Add(ac.name, ac);
            }
        }


        /// <summary>
        /// Returns the first idle tracked source in dictionary order, which may be listed under
        /// another effect name, or else adds a new AudioSource to the singleton.
        /// </summary>
        private static AudioSource GetAudioSource()
        {
            //如果有AudioSource在停止状态就用它
            foreach (KeyValuePair<string, AudioSource> kv in _soundDic.Where(kv => !kv.Value.isPlaying))
            {
                return kv.Value;
            }
            //否则，创建一个新的SE用的AudioSource
            AudioSource source = Instance.gameObject.AddComponent<AudioSource>();
            return source;
        }

        /// <summary>
        /// Mutes at once rather than fading, then waits delayTime seconds before PlayMusic.
        /// </summary>
        private static IEnumerator DisBgAudio(float delayTime)
        {
            _bgAudioSource.volume = 0;
            yield return new WaitForSeconds(delayTime);
            PlayMusic(delayTime);
        }

        private static void PlayMusic(float delayTime)
        {
            // Checks the name again because StopBgAudio may have cleared it during the wait, in
            // which case nothing plays.
            if (!SoundDictionary.ContainsKey(_audioName)) return;
            _bgAudioSource.clip = SoundDictionary[_audioName];
            _bgAudioSource.Play();
            _bgAudioSource.volume = 0;
            _bgAudioSource.volume = _volume;
        }
    }
}
