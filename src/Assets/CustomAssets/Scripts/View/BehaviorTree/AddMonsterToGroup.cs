/*
 * Behavior-tree action that files the shared monster GameObject under a group id in
 * BattleData.Strikes2MonsterData. CheckMonsterPos scans these per-group lists to decide which
 * enemy shows an off-screen arrow.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.View.Ui;
namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
	[TaskCategory("Customization")]
	public class AddMonsterToGroup : Action
	{

		[SerializeField] protected SharedInt GroudId;
		[SerializeField] protected SharedGameObject StoreMonsterGameObject;

		public override void OnStart()
		{
			base.OnStart();

			int groud = GroudId.Value;

			// The group's list is created on first use; adding the same object twice stores it
			// twice.
			if (NoObjSingleton<BattleData>.Instance.Strikes2MonsterData.ContainsKey(groud) == false)
			{
				NoObjSingleton<BattleData>.Instance.Strikes2MonsterData[groud] = new List<GameObject>();
			}

			NoObjSingleton<BattleData>.Instance.Strikes2MonsterData[groud].Add(StoreMonsterGameObject.Value);


		}
	}
}
