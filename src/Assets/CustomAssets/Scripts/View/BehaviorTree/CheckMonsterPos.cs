/*
 * Behavior-tree action that keeps at most one off-screen arrow per monster group. OnStart empties
 * Strikes2MonsterData so that AddMonsterToGroup can refill it, and each update hides the arrows
 * still showing before re-showing the arrow of each group's last live object.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Assets.CustomAssets.Scripts.View.CameraView.CameraFollow;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
	[TaskCategory("Customization")]
	public class CheckMonsterPos : Action
	{
		public override void OnStart()
		{
			base.OnStart();
			NoObjSingleton<BattleData>.Instance.Strikes2MonsterData.Clear();
		}

	
		public override TaskStatus OnUpdate()
		{
			base.OnUpdate();

			foreach (var key in NoObjSingleton<BattleData>.Instance.Strikes2MonsterData.Keys)
			{
				EnemyDirectionArrow eda = null;
				foreach (var go in NoObjSingleton<BattleData>.Instance.Strikes2MonsterData[key])
				{
					if (go != null)
					{
						// A live object whose name contains 20101 cancels the arrow for its whole
						// group.
						if (go.name.Contains("20101"))
						{
							eda = null;
							break;
						}

						var ed = go.GetComponent<EnemyDirectionArrow>();
						if (ed != null)
						{
							if (ed.CheckShow())
							{
								ed.SetShow(false);

							}
						}

						eda = ed;

					}
				}

				if (eda != null)
				{
					eda.SetShow(true);
				}

			}



			
			// The task never returns Success, so it runs until the tree stops it.
			return TaskStatus.Running;
		}

	
	}
}
