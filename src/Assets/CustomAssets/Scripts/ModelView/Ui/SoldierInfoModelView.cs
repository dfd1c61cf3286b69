/*
 * Pairs a soldier type's ArmsData with the player's record for it. SetData and SetarmsId fetch the
 * ProtoArmsInfo by id from PlayerData, make a new record with count 0 when the player has none,
 * and post a data-change event.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;

using Com.Albetro.Cod.Protocol;

using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class SoldierInfoModelView : WindowModelViewBase
	{
		public ArmsData CurrentArms;
		public ProtoArmsInfo CurrentProtoData;

		public override void SetData (object param)
		{
			base.SetData (param);
			CurrentArms = (ArmsData)param;
			CurrentProtoData=NoObjSingleton<PlayerData>.Instance.GetArmsDataById(CurrentArms.Id);
			// The placeholder keeps CurrentProtoData non-null, so views can show zero owned
			// without null checks; it is not added to PlayerData here.
			if(CurrentProtoData==null)
			{
				CurrentProtoData=new ProtoArmsInfo();
				CurrentProtoData.ArmsId=CurrentArms.Id;
				CurrentProtoData.Count=0;
			}
			SafePostDataChangeEvent();
		}

		/// <summary>
		/// Replaces only the player record; CurrentArms keeps the ArmsData from the last SetData
		/// call.
		/// </summary>
		public void SetarmsId(int id)
		{
			CurrentProtoData=NoObjSingleton<PlayerData>.Instance.GetArmsDataById(id);
			if(CurrentProtoData==null)
			{
				CurrentProtoData=new ProtoArmsInfo();
				CurrentProtoData.ArmsId=id;
				CurrentProtoData.Count=0;
			}
			SafePostDataChangeEvent();
		}

	}
}
