/*
 * Singleton that switches background music when a scene load completes. While enabled, it listens
 * to the static LoadSceneCompleteAction delegates of ChangeSceneAction, BackToMainSceneAction and
 * SceneLoadManager, and chooses a BGM clip by scene name.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree;
using Assets.CustomAssets.Scripts.View.Ui;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Audio
{
	public class SceneAudioManager : Singleton<SceneAudioManager>
	{
		protected void OnEnable()
		{
			ChangeSceneAction.LoadSceneCompleteAction += OnSceneChange;
			BackToMainSceneAction.LoadSceneCompleteAction += OnSceneChange;
			SceneLoadManager.LoadSceneCompleteAction += OnSceneChange;
		}
		protected override void OnDisable()
		{
			base.OnDisable();
			ChangeSceneAction.LoadSceneCompleteAction -= OnSceneChange;
			BackToMainSceneAction.LoadSceneCompleteAction -= OnSceneChange;
			SceneLoadManager.LoadSceneCompleteAction -= OnSceneChange;
		}

		/// <summary>
		/// A name not listed here starts no new clip, yet SetBgmVolume(1.0f, 0.0f) still runs for
		/// every name.
		/// </summary>
		private void OnSceneChange(string sceneName)
		{
			if (sceneName == "PVEScenes_art02")
			{
				SoundManager.PlayBgAudio("level_1bgm", (0.5f));
			}
			else if (sceneName == "WorldMapScene")
			{
				SoundManager.PlayBgAudio("world_BGM02", (0.5f));
			}
			else if (sceneName == "PVPScene")
			{
				SoundManager.PlayBgAudio("Bgm_PVP", (0.5f));
			}

			SoundManager.SetBgmVolume(1.0f, 0.0f);
		}
	}
}
