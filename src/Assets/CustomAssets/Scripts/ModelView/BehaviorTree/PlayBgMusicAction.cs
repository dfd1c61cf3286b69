/*
 * On start, tells SoundManager to play the MusicName background track, passing 0.5 as the second
 * argument. With no OnUpdate override, the task does not wait for the music.
 */
using Assets.CustomAssets.Scripts.Foundation.Sound;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    //播放背景音乐
    [TaskCategory("Customization")]
    public class PlayBgMusicAction : Action
    {
        [SerializeField] protected SharedString MusicName;
        public override void OnStart()
        {
            base.OnStart();
            SoundManager.PlayBgAudio(MusicName.Value, 0.5f);
        }
    }
}
