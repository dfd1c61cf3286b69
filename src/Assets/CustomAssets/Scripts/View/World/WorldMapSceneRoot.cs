/*
 * On scene start, sends the world-scene new-user tracking event only while the first-play flag is
 * set, then clears the flag so later starts skip it.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;

namespace Assets.CustomAssets.Scripts.View.World
{
	public class WorldMapSceneRoot : SceneRoot<WorldMapSceneRoot>
	{
		protected void Start()
		{
			if (LoadingSceneFirstPlayItem.IsFirstPlayGame())
			{
				TrackController.TrackNewUser("25_World");
				LoadingSceneFirstPlayItem.SetFirstPlay(false);
			}
		}
	}
}
