/*
 * Stores the SoldierTrainOpenData given to SetData, which holds the ArmsData to train and how many
 * can be trained, then posts a data-change event. Any other parameter type makes the cast throw.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using UFramework;
namespace Assets.CustomAssets.Scripts.ModelView.Ui
{	
	public class SoldierProductionPopupModelView : WindowModelViewBase
	{
		public SoldierTrainOpenData CurrentTrainData;
		public SoldierProductionPopupModelView()
		{
			
		}
		
		public override void SetData(object param)
		{
			base.SetData(param);
			CurrentTrainData=(SoldierTrainOpenData)param;
			SafePostDataChangeEvent();	
		}
	}
	public class SoldierTrainOpenData
	{
		public ArmsData CurrentTrain;
		public int CanTrainNum;
	}

}
