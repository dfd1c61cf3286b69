/*
 * Behavior-tree action that gathers the Unit component of each GameObject in the shared list and
 * passes that group to the CameraFollow singleton as its targets.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.View.CameraView.CameraFollow;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
	[TaskCategory("Customization")]
	public class CameraFollowAction : Action
	{
		[SerializeField] protected SharedGameObjectList TargetGameObjectList;
		

		/// <summary>
		/// This list is never cleared here, so a later OnStart appends to the earlier entries. An
		/// object without a Unit adds a null entry.
		/// </summary>
		protected List<Unit> TargetGroup = new List<Unit>();

		public override void OnStart()
		{
			base.OnStart();
			for (int i = 0; i < TargetGameObjectList.Value.Count; i++)
			{
				TargetGroup.Add(TargetGameObjectList.Value[i].GetComponent<Unit>());
			}
			Singleton<CameraFollow>.Instance.SetTargetGroup(TargetGroup);
		}
	

			

		
	}
}
