/*
 * Central audio singleton for background music, clicks, hero voices, story lines, army movement
 * and win or lose jingles. Start reads the saved on/off settings, builds the UI, hero and
 * army-move source pools and the button clips once, and starts the opening track. Background
 * tracks are kept in MusicList: PlayBg moves the requested track to the end and plays it, and
 * ToMainMusic drops the last entry to go back. BgValue is the volume given to hero, story,
 * army-move and background sources as they start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;

namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    public class SoundData : Singleton<SoundData>
    {

        #region 音频变量
        /// <summary>
        /// list---------最后播放的音乐一直留在后面，只有在set 音乐链里的时候才会切换成对应的音乐
        /// </summary>
        #endregion
        /// <summary>
        /// 音乐
        /// </summary>
        public List<MusicGround> MusicList = new List<MusicGround>();
        /// <summary>
        /// Backing field of BgMusic. Assign through the property, whose setter also plays or stops
        /// BgAdSource and so needs that source to be set.
        /// </summary>
        bool _BgMusic = true;
        /// <summary>
        /// 可操作属性背景音乐
        /// </summary>
        public bool BgMusic
        {
            get { return _BgMusic; }
            set
            {
                _BgMusic = value;
                if (value)
                {
                        BgAdSource.Play();    
                }
                else
                {
                    BgAdSource.Stop();
                }
            }
        }
        /// <summary>
        /// Starts false, so effects stay silent until Start loads the saved setting.
        /// </summary>
        bool _EffectMusic = false;


      
        /// <summary>
        /// 可操作属性音效
        /// </summary>
        public bool EffectMusic
        {
            get { return _EffectMusic; }
            // Turning effects on only sets the flag. Turning them off also stops the UI, hero and
            // story sources; button and army-move sources are not stopped.
            set
            {
                _EffectMusic = value;
                if (value)
                {
                }
                else
                {
                    foreach (var item in UiAdSource)
                    {
                        if (item != null)
                            item.Stop();
                    }
                    foreach (var item in HeroAdSource)
                    {
                        if (item != null)
                            item.Stop();
                    }
                    if (StoryAdSource != null)
                        StoryAdSource.Stop();
                }
            }
        }
        float _bgValue = 1;
        /// <summary>
        /// Setting this pushes one volume to the background, UI, hero and story sources at once.
        /// Example: setting it to 0.5 puts each of them at 0.5.
        /// </summary>
        public float BgValue
        {
            get { return _bgValue; }
            set
            {
                _bgValue = value;

                if (BgAdSource != null)
                {
                    BgAdSource.volume = value;
                }
                foreach (var item in UiAdSource)
                {
                    if (item != null)
                        item.volume = value;
                }
                foreach (var item in HeroAdSource)
                {
                    if (item != null)
                        item.volume = value;
                }
                if (StoryAdSource != null)
                    StoryAdSource.volume = value;
            }
        }
        /// <summary>
        /// Load paths append an enum name or a string key directly to these prefixes, so each
        /// prefix must already end with any separator the path needs.
        /// </summary>
        [SerializeField]
        protected string MusicPath;
        [SerializeField]
        protected string ButtonPath;
        [SerializeField]
        protected string StoryPath;
        [SerializeField]
        protected string HeroPath;
        #region 自适应音效播放
        /// <summary>
        /// Indexed by ButtonSound value and assigned in the scene, not created in Start;
        /// PlayButtonSound ignores values past the end of the array.
        /// </summary>
        public AudioSource[] ButtonAdSource;
        public AudioSource BgAdSource;

        public AudioSource[] UiAdSource;
        public int UiAdSourceMax = 5;

        public AudioSource[] HeroAdSource;
        public int HeroAdSourceMax = 20;
        public AudioSource StoryAdSource;

        public AudioSource[] ArmyMoveAdSource;
        public int ArmyMoveAdSourceMax = 10;

        /// <summary>
        /// Slot that the next unseen army id takes in ArmyMoveAdSource; ReSet puts it back to 0.
        /// </summary>
        int ArmyMoveIndex;
        #endregion

        #region button 播放音乐
        /// <summary>
        /// Filled in Start with one clip per MusicButton name in enum order, so PlayUISound indexes
        /// it by the MusicButton value.
        /// </summary>
        public AudioClip[] ButtonAudioClips;


        /// <summary>
        /// Entry 0 plays for a win and entry 1 for a loss.
        /// </summary>
        public AudioClip[] WinOrLostAudioClips;
        #endregion





        #region 系统音量,需要时打开
        public float EffectValue = 1.0f;
        #endregion

        private Coroutine _soundChange;

        /// <summary>
        /// Set once the pools and button clips are built, so a repeated Start does not create them
        /// again.
        /// </summary>
        private bool _loaded;


        public void Start()
        {


            // A stored 0, which is also what GetInt returns for a missing key, means on, so both
            // are enabled until the player saves otherwise.
            BgMusic = PlayerPrefs.GetInt("MusicSetting" + SoundTypeContral.music) == 0;
            EffectMusic = PlayerPrefs.GetInt("MusicSetting" + SoundTypeContral.sound) == 0;

            if (_loaded == false)
            {

                UiAdSource = new AudioSource[UiAdSourceMax];
                for (int i = 0; i < UiAdSourceMax; i++)
                {
                    var gb = new GameObject("Ui" + i);
                    // Every pooled source sits at the local origin of StoryAdSource's parent, so
                    // StoryAdSource must be set before Start runs.
                    gb.transform.parent = StoryAdSource.transform.parent;
                    gb.transform.localPosition = Vector3.zero;
                    AudioSource ad = gb.AddComponent<AudioSource>();

                    UiAdSource[i] = ad;

                }
                HeroAdSource = new AudioSource[HeroAdSourceMax];
                for (int i = 0; i < HeroAdSourceMax; i++)
                {
                    var gb = new GameObject("Hero" + i);
                    gb.transform.parent = StoryAdSource.transform.parent;
                    gb.transform.localPosition = Vector3.zero;
                    AudioSource ad = gb.AddComponent<AudioSource>();

                    HeroAdSource[i] = ad;

                }


                ArmyMoveAdSource = new AudioSource[ArmyMoveAdSourceMax];
                for (int i = 0; i < ArmyMoveAdSourceMax; i++)
                {
                    var gb = new GameObject("ArmyMove" + i);
                    gb.transform.parent = StoryAdSource.transform.parent;
                    gb.transform.localPosition = Vector3.zero;
                    AudioSource ad = gb.AddComponent<AudioSource>();

                    ArmyMoveAdSource[i] = ad;

                }



                _loaded = true;
                var max = 0;
                // The cast (MusicButton)i turns each index back into its name for the path, which
                // matches only while the values run from 0 to count minus 1.
                max = System.Enum.GetNames(typeof(MusicButton)).Length;

                ButtonAudioClips = new AudioClip[max];


                for (int i = 0; i < max; i++)
                {

                    ButtonAudioClips[i] = Res.Assets.Load<AudioClip>(ButtonPath + (MusicButton)i);

                }
            }
            // The opening track plays, and then the list is reset to just M_Castle, so ToMainMusic
            // cannot return to the opening track.
            PlayBg(MusicGround.M_Opening);

            MusicList.Clear();
            MusicList.Add(MusicGround.M_Castle);

            BgAdSource.loop = true;

            
        }
        /// <summary>
        /// 土一行列，重复进入的时候重置
        /// </summary>
        void ReSet()
        {
            // Clearing these means hero clips load again and army ids take fresh slots from 0
            // after every PlayBg.
            heroInBattleClips.Clear();
            ArmyMoveInBattleAsList.Clear();
            ArmyMoveIndex = 0;
        }

        /// <summary>
        /// Goes back one track: with [Castle, Battle] it removes Battle and plays Castle, and with
        /// fewer than two entries nothing changes. The argument is only compared with M_Null.
        /// </summary>
        public void ToMainMusic(MusicGround named)
        {
            if (named == MusicGround.M_Null)
            {
                return;
            }

            if (MusicList.Count >= 2)
            {
                MusicList.RemoveAt(MusicList.Count - 1);
                PlayBg(MusicList[MusicList.Count - 1]);
            }


        }
        #region 背景音效
        public void PlayBg(MusicGround named)
        {



            if (named == MusicGround.M_Null)
            {

                return;
            }
            if (BgAdSource == null)
            {
                return;
            }



            ReSet();
            PlayBgChange(named);
            return;

        }

        /// <summary>
        /// Plays a track without touching MusicList or the battle caches, so ToMainMusic still
        /// returns relative to the earlier list.
        /// </summary>
        public void PlayBgInBattle(MusicGround named)
        {
            if (BgAdSource == null)
            {
                return;
            }
            if (named == MusicGround.M_Null)
            {
                return;
            }
            PlayAndReadSoundBg(named);

            return;
        }
        /// <summary>
        /// Keeps each track at most once, with the latest request last. Example: from [Castle, A,
        /// B], A gives [Castle, B, A], B leaves the list unchanged, a new C is appended, and Castle
        /// leaves only [Castle].
        /// </summary>
        public void PlayBgChange(MusicGround named)
        {
            if (named == MusicGround.M_Castle)
            {
                MusicList.Clear();
                MusicList.Add(named);
            }
            else if (MusicList.Contains(named))
            {
                if (MusicList[MusicList.Count - 1] != named)
                {
                    MusicList.Remove(named);
                    MusicList.Add(named);
                }
            }
            else
                MusicList.Add(named);

            PlayAndReadSoundBg(named);

        }
        private void PlayAndReadSoundBg(MusicGround named)
        {
            // Loaded synchronously on every call; if nothing is found, the current music keeps
            // playing unchanged.
            var perfab = Res.Assets.Load<AudioClip>(MusicPath + named);

            if(perfab == null)
            {
                return;
            }

            BgAdSource.volume = BgValue;
            if (BgAdSource.clip != null)
            {
                BgAdSource.clip = perfab;
            }
            BgAdSource.clip = perfab;
            BgAdSource.loop = true;
            // The clip is swapped either way but plays only while BgMusic is on, so turning
            // BgMusic on later starts the newest track.
            if (!BgMusic)
            {

                BgAdSource.Stop();
            }
            else
            {
                BgAdSource.Play();
            }
        }
        /// <summary>
        /// Lowers the background volume by 0.5 per second, one step per frame, until it leaves the
        /// 0 to 1 range. Reaching 0 switches to the named track through PlayBgChange. Example:
        /// starting from volume 1, the switch comes after about 2 seconds.
        /// </summary>
        IEnumerator AudioSourceVolume(MusicGround named)
        {
            var initVolume = BgAdSource.volume;
            var preTime = 0.5f;
            if (!BgAdSource.isPlaying)
            {
                BgAdSource.Play();
            }
            while (true)
            {
                initVolume += -1 * Time.deltaTime * preTime;
                if (initVolume > 1 || initVolume < 0)
                {
                    initVolume = Mathf.Clamp01(initVolume);
                    BgAdSource.volume = initVolume;
                    if (initVolume == 0)
                        PlayBgChange(named);
                    break;
                }
                BgAdSource.volume = initVolume;
                yield return 1;

            }
        }
        #endregion
        #region 交互音效
        /// <summary>
        /// Plays the button's clip on the first idle UI source and drops it if every source is
        /// busy; unlike the other effect methods, it does not check EffectMusic.
        /// </summary>
        public void PlayUISound(MusicButton mb)
        {
            if (UiAdSource == null || UiAdSource.Length == 0 ||
                ButtonAudioClips == null || ButtonAudioClips.Length == 0)
            {
                EDebug.Log("no sound mp3 " + mb.ToString());
                return;
            }

            for (int i = 0; i < UiAdSourceMax; i++)
            {
                if (!UiAdSource[i].isPlaying)
                {
                    UiAdSource[i].clip = ButtonAudioClips[(int)mb];
                    // A missing clip for this button leaves the source idle and ends the search.
                    if (UiAdSource == null ||
                        UiAdSource[i] == null || UiAdSource[i].clip == null)
                    {
                        break;
                    }
                    UiAdSource[i].Play();
                    break;
                }
            }
        }
        #endregion
        #region button交互音效
        public void PlayButtonSound(ButtonSound bs)
        {
            if (!EffectMusic)
            {
                return;
            }

            if (ButtonAdSource == null || ButtonAdSource.Length == 0 || (int)bs >= ButtonAdSource.Length)
            {
                EDebug.Log("no sound mp3 " + bs.ToString());
                return;
            }
            // Stopping first restarts the sound from its beginning, so fast repeated clicks
            // retrigger it rather than overlap.
            ButtonAdSource[(int)bs].Stop();
            ButtonAdSource[(int)bs].Play();
        }

        #endregion







        #region heroInBattle
        /// <summary>
        /// Clip cache keyed by the name passed in. A failed load is stored as null, so a missing
        /// clip is not looked up again until ReSet clears the cache.
        /// </summary>
        Dictionary<string, AudioClip> heroInBattleClips = new System.Collections.Generic.Dictionary<string, AudioClip>();
        public void PlayHeroSound(string named)
        {
            if (!EffectMusic)
            {
                return;
            }
            if (HeroAdSource == null)
            {
                return;
            }
            AudioClip clip = null;
            if (heroInBattleClips.ContainsKey(named))
            {
                clip = heroInBattleClips[named];
            }
            else
            {
                clip = Res.Assets.Load<AudioClip>(HeroPath + named);
                heroInBattleClips.Add(named, clip);
            }

            if (clip == null)
            {
                return;
            }





            // Takes the first idle source in the hero pool; when all are busy, the voice is
            // dropped.
            for (int i = 0; i < HeroAdSourceMax; i++)
            {
                if (!HeroAdSource[i].isPlaying)
                {
                    if (HeroAdSource == null || HeroAdSource[i] == null)
                    {
                        break;
                    }

                    HeroAdSource[i].clip = clip;
                    HeroAdSource[i].volume = BgValue;
                    HeroAdSource[i].Play();
                    break;
                }
            }
        }

        #endregion

        #region Story
        /// <summary>
        /// There is a single story source, so a new line replaces any line still playing.
        /// </summary>
        public void PlayStorySound(string named)
        {
            if (!EffectMusic)
            {
               return;
            }
            if (StoryAdSource == null)
            {
                return;
            }


            var clip = Res.Assets.Load<AudioClip>(StoryPath + named);

            if (clip == null)
            {
                        return;
            }
     


            StoryAdSource.volume = BgValue;
            StoryAdSource.clip = clip;
            if (EffectMusic)
            {
                StoryAdSource.Play();
            }
            else
            {
                StoryAdSource.Stop();
            }
        }
        #endregion

        /// <summary>
        /// Plays the jingle on the background source without looping, replacing the current track.
        /// A later PlayAndReadSoundBg turns looping back on. A loss reads entry 1, so that case
        /// needs two entries.
        /// </summary>
        public void PlayWinOrLost(bool win)
        {
            if (WinOrLostAudioClips.Length == 0)
            {
                return;
            }

            if (win)
            {
                if (WinOrLostAudioClips[0] == null)
                {
                    return;
                }
                BgAdSource.clip =
                    WinOrLostAudioClips[0];
            }
            else
            {
                if (WinOrLostAudioClips[1] == null)
                {
                    return;
                }
                BgAdSource.clip =
                    WinOrLostAudioClips[1];
            }

            BgAdSource.volume = BgValue;
            BgAdSource.loop = false;
            if (!BgMusic)
            {

                BgAdSource.Stop();
            }
            else
            {
                BgAdSource.Play();
            }


        }

        /// <summary>
        /// Maps an army id to its pool slot until ReSet. A known id replays its slot's clip, so
        /// named matters only on the first call for that id.
        /// </summary>
        Dictionary<string, int> ArmyMoveInBattleAsList = new System.Collections.Generic.Dictionary<string, int>();
        public void PlayArmyMoveSound(string id, string named)
        {
            if (!EffectMusic)
            {
                return;
            }


            if (ArmyMoveAdSource == null)
            {
                return;
            }
            AudioSource ad = null;
            if (ArmyMoveInBattleAsList.ContainsKey(id))
            {
                ad = ArmyMoveAdSource[ArmyMoveInBattleAsList[id]];
            }
            else
            {
                ad = ArmyMoveAdSource[ArmyMoveIndex];
                ad.clip = Res.Assets.Load<AudioClip>(HeroPath + named);
                ArmyMoveInBattleAsList.Add(id, ArmyMoveIndex);
                // The index wraps around the pool, so after ArmyMoveAdSourceMax new ids the next
                // new id shares a source with an earlier one.
                ArmyMoveIndex = (ArmyMoveIndex + 1) % ArmyMoveAdSource.Length;
            }

            if (ad == null)
            {
                return;
            }
            ad.volume = BgValue;
            if (!EffectMusic) {
                ad.Stop();
            }
            else
            {
                ad.Play();
            }

        }



        protected override void OnDestroy()
        {

        }
    }

}
