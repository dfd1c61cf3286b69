/*
 * Empty window model view for the soldier list that adds only a parameterless constructor.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using UFramework;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class SoldierListModelView : WindowModelViewBase
	{
		public SoldierListModelView()
		{
		}
	}
}
