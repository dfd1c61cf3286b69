/*
 * Stores the SoldierOpenData passed when the soldier production window opens and posts a
 * data-change event. SoldierOpenData carries the arms type plus queue and build limits.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UFramework;
namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class SoldierProductionModelView : WindowModelViewBase
	{
		public SoldierOpenData CurrentOpenData;
		public SoldierProductionModelView()
		{
			
		}

		public override void SetData(object param)
		{
			base.SetData(param);
			CurrentOpenData=(SoldierOpenData)param;
			SafePostDataChangeEvent();
		}
	}
	public class SoldierOpenData
	{
		public Model.ArmsType CurrentArmsType;
		/// <summary>
		/// Defaults of 2 open queues and 10 buildable units apply unless the caller sets other
		/// values first.
		/// </summary>
		public int OpenQueueCount=2;
		public int CanBuildNum=10;
	}
}
