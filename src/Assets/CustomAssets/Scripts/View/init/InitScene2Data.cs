/*
 * On scene start, resets the battle skill data to the single skill 1001, whose count comes from
 * the hero skill table. When BattleData.SceneId is 0, it also sends a PVE begin request that lists
 * hero key ids. MsgBack handles the response: it stores the token, rebuilds the main mission
 * targets from PVE scene 1's full-star conditions and copies the returned heroes. Finally it sets
 * PveBeginDataReady to true, which was cleared before the request was sent.
 */
using UnityEngine;

using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf.Collections;

namespace Assets.CustomAssets.Scripts.View.init
{
	public class InitScene2Data : MonoBehaviour
	{		
		protected void Start ()
		{
			NoObjSingleton<BattleData>.Instance.SkillData.Clear();
			PlayerSkill skill1 = new PlayerSkill();
			skill1.Id = 1001;
			skill1.SkillCount = Singleton<GdsManager>.Instance.GetGds<GdsHeroSkill>().GetItemById(skill1.Id).Count;
			NoObjSingleton<BattleData>.Instance.SkillData.Add(skill1.Id, skill1);
				
			if (NoObjSingleton<BattleData>.Instance.SceneId == 0)
			{
				var req = new ReqPveBegin();
				req.Id = 1;

				RepeatedField<int> ids = new RepeatedField<int>();

				// Hero 10101 is always listed first, and the loop skips it so it is not added
				// twice. The request therefore carries at most five ids.
				ProtoHero hero = NoObjSingleton<PlayerData>.Instance.GetHeroDataById(10101);
				req.HeroIds.Add(hero.KeyId);
				int index = 0;
				foreach (var item in NoObjSingleton<PlayerData>.Instance.HeroData)
				{					
					if (item.Id == 10101)
					{
						continue;
					}
					
					req.HeroIds.Add(item.KeyId);												
					index++;

					// index counts only the heroes added after 10101, so the loop stops once four
					// more have been added.
					if (index >= 4)
					{
						break;				
					}
				}
				
				// Cleared here and set to true only at the end of MsgBack, so readers can tell
				// when the battle data is complete.
				NoObjSingleton<BattleData>.Instance.PveBeginDataReady = false;
				NoObjSingleton<BattleData>.Instance.IsQuit = false;
				NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqPveBegin,
					req,
					MsgBack);
			}
		}

		void MsgBack(byte[] data)
		{
			// SceneId and Token are written before the scene check. If scene 1 is missing, they
			// stay set while PveBeginDataReady remains false.
			var res = ResPveBegin.Parser.ParseFrom(data);
			NoObjSingleton<BattleData>.Instance.SceneId = 0;
			NoObjSingleton<BattleData>.Instance.Token = res.Token;

			var scene = Singleton<GdsManager>.Instance.GetGds<GdsPveScene>().GetItemById(1);
			if (scene == null)
			{
				Debug.LogWarning("你的Demo的Pve数据有问题，不能进入关卡");
				return;
			}

			// 清空主线目标
			NoObjSingleton<BattleData>.Instance.MainMissionData.Clear();
			foreach(var item in scene.FullStarConditionType)
			{
				TargetInfo info = new TargetInfo();
				info.SetData(item);
				
				info.IsFinish = Singleton<ConditionManager>.Instance.GetTargetInfoIsFinish(scene.Id, item);

				// Each target is keyed by the integer value of its condition type, and its
				// finished state is looked up per scene and condition.
				NoObjSingleton<BattleData>.Instance.MainMissionData.Add((int)item, info);
			}
			
			// 清空PVE英雄信息
			NoObjSingleton<BattleData>.Instance.HeroData.Clear();
			foreach (var item in res.Heros)
			{
				// Battle heroes are keyed by hero Id, taken from the response rather than from the
				// request.
				NoObjSingleton<BattleData>.Instance.HeroData.Add(item.Id, item);
			}

			NoObjSingleton<BattleData>.Instance.PveBeginDataReady = true;
		}

	}
}
