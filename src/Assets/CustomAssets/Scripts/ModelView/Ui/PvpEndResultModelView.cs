/*
 * Window model view for the PVP end result, with only an empty constructor and no state of its
 * own.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;

using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class PvpEndResultModelView : WindowModelViewBase
	{
		public PvpEndResultModelView()
		{
		}
	}
}
