/*
 * Empty window model view for PVP formation, built on WindowModelViewBase.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class PvpFormationModelView : WindowModelViewBase
	{
		public PvpFormationModelView()
		{
		}
	}
}
