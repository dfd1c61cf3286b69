/*
 * Holds the ResPveEnd result passed to SetData after the base class has handled it, and formats
 * its UsedTime with CommonUtils.SecondToString for the PassTime text.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;

using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.PveResultModelView
{
	public class PveResultModelView : WindowModelViewBase
	{
		public ResPveEnd ResultInfo;

		public override void SetData(object param)
		{
			base.SetData(param);
			ResultInfo=(ResPveEnd)param;
		}

		public string PassTime
		{
			get
			{
				return Assets.CustomAssets.Scripts.Foundation.Utils.CommonUtils.SecondToString(ResultInfo.UsedTime);
			}
		}
	}
}
