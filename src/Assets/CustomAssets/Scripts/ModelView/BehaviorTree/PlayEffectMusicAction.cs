/*
 * On start, tells SoundManager to play the sound effect named by AudioEffectName. The task has no
 * OnUpdate override, so it does not wait for the sound to finish playing.
 */
using Assets.CustomAssets.Scripts.Foundation.Sound;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    /// <summary>
    /// 效果背景音乐播放
    /// </summary>
    [TaskCategory("Customization")]
    public class PlayEffectMusicAction : Action
    {
        [SerializeField] protected SharedString AudioEffectName;
        public override void OnStart()
        {
            base.OnStart();
            SoundManager.PlayAudioEffect(AudioEffectName.Value);
        }
    }
}
