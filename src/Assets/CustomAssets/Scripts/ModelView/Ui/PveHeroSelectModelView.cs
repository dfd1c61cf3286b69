/*
 * Window model view for PVE hero selection that adds nothing to WindowModelViewBase.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class PveHeroSelectModelView : WindowModelViewBase
	{
	}
}
