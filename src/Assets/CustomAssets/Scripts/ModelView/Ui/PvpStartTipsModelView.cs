/*
 * Window model view for the PVP start tips, with an empty constructor and no state beyond
 * WindowModelViewBase.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using UFramework;
namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class PvpStartTipsModelView : WindowModelViewBase
	{
		public PvpStartTipsModelView()
		{
		}
	}
}
