/*
 * Stores the UseDiamondParam given to SetData for a diamond-spending confirmation: the text, the
 * yes action, the resource type and amount, the diamond cost and an end time. No data-change event
 * is posted.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Com.Albetro.Cod.Protocol;
using System;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.UseDiamondModelView
{
	public class UseDiamondModelView:WindowModelViewBase
    {
		public UseDiamondParam Params;

		public override void SetData(object param)
		{
			base.SetData(param);
			Params=(UseDiamondParam)param;
		}

		public class UseDiamondParam
		{
			public string ContentText;
			public string YesText;
			public Action YesAction;
			public ResourceType ResourceType;
			public int ResourceValue;
			public int Diamond;
            public long EndTime;
		}
    }
}
