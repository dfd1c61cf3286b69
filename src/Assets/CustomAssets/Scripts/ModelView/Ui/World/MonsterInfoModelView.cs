/*
 * Keeps the WorldPoint passed to SetData for the monster info window and posts a data-change
 * event; base.SetData is not called.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;

using Assets.CustomAssets.Scripts.Model.World;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.World
{
	public class MonsterInfoModelView:WindowModelViewBase
	{
		public WorldPoint WorldPoint;

		public override void SetData(object param)
		{
			WorldPoint=(WorldPoint)param;
			SafePostDataChangeEvent();
		}
	}

}
