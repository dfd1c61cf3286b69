/*
 * Stores the ProtoMailInfo passed to SetData and calls its ParseContent at once; no data-change
 * event is posted.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;

using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.Mail
{
	public class BattleReportModelView : WindowModelViewBase
	{
		public ProtoMailInfo CurrentMailInfo;
		public override void SetData(object param)
		{
			CurrentMailInfo = (ProtoMailInfo)param;
			CurrentMailInfo.ParseContent();
		}
	}
}
