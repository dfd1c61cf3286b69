/*
 * Starts a PVE level and checks whether a building's uncollected resources would overflow storage.
 * StartPve stores the request in a static field, and StartLastPve sends that stored request
 * through the socket client, so calling StartLastPve(true) replays the last level with a scene
 * reload. MsgBack is the response callback. It writes the scene id and token, rebuilds the mission
 * and hero tables in the shared battle data, closes all windows, resets the world camera and loads
 * the level scene. It sets PveBeginDataReady only at its very end, so callers can poll that flag.
 */
using Assets.CustomAssets.Scripts.Foundation;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.Pve;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View
{
    public class ViewUtil : MonoBehaviour
    {
        /// <summary>
        /// The last request sent. StartLastPve resends it, so StartPve must have stored one before
        /// StartLastPve is called on its own.
        /// </summary>
        private static ReqPveBegin _lastReqPveBegin;
        /// <summary>
        /// Captured when the request is sent and read later in MsgBack, where it is passed to
        /// InitScene.
        /// </summary>
        private static bool _reloadPveScene;

        public static void StartPve(ReqPveBegin pveBegin)
        {
            _lastReqPveBegin = pveBegin;
            StartLastPve();
        }

        public static void StartLastPve(bool reload = false)
        {
            _reloadPveScene = reload;
            // Cleared before the request goes out so that code waiting on it never reads a
            // previous level's data; only a complete MsgBack sets it back to true.
            NoObjSingleton<BattleData>.Instance.PveBeginDataReady = false;
            NoObjSingleton<BattleData>.Instance.IsQuit = false;
            NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqPveBegin, _lastReqPveBegin, MsgBack);
        }

        private static void MsgBack(byte[] data)
        {
            ResPveBegin res = ResPveBegin.Parser.ParseFrom(data);
            NoObjSingleton<BattleData>.Instance.SceneId = res.Id;
            NoObjSingleton<BattleData>.Instance.Token = res.Token;

            PveScene pveSceneData = Singleton<GdsManager>.Instance.GetGds<GdsPveScene>().GetItemById(res.Id);
            // For an unknown scene id the method logs a warning and returns with PveBeginDataReady
            // still false, though SceneId and Token have already been overwritten.
            if (pveSceneData == null)
            {
                Debug.LogWarning("你的Pve数据有问题，不能进入关卡");
                return;
            }

            // Rebuilds the mission table from the scene config's full-star condition types, using
            // each type as the key and looking up its finished state for this scene id.
            NoObjSingleton<BattleData>.Instance.MainMissionData.Clear();
            for (int i = 0, max = pveSceneData.FullStarConditionType.Count; i < max; i++)
            {
                var targetInfo = new TargetInfo();
                targetInfo.SetData(pveSceneData.FullStarConditionType[i]);
                targetInfo.IsFinish = Singleton<ConditionManager>.Instance.GetTargetInfoIsFinish(NoObjSingleton<BattleData>.Instance.SceneId, pveSceneData.FullStarConditionType[i]);
                NoObjSingleton<BattleData>.Instance.MainMissionData.Add(pveSceneData.FullStarConditionType[i], targetInfo);
            }

            // The hero table is keyed by the hero id taken from the server response.
            NoObjSingleton<BattleData>.Instance.HeroData.Clear();
            foreach (var hero in res.Heros)
            {
                NoObjSingleton<BattleData>.Instance.HeroData.Add(hero.Id, hero);
            }

            // Windows are closed and the world camera is reset before the scene is initialised.
            CODWindowManager.Instance.CloseAll();
            BuildingFocus.Instance.ResetCamera();
            NoObjSingleton<PveSceneController>.Instance.InitScene(SceneStateEnum.PveEnter, pveSceneData.SceneName, pveSceneData.LevelPrefabName, _reloadPveScene);

            Singleton<PveSceneManager>.Instance.SetData();
            NoObjSingleton<BattleData>.Instance.PveBeginDataReady = true;
        }

        /// <summary>
        /// For each resource the building produces, estimates the amount not yet collected and
        /// shows the "resource full" float tip whenever that amount exceeds the free storage. One
        /// building can raise the tip once per resource.
        /// </summary>
        public static void CheckDepotFull(long bid)
        {
            var building = NoObjSingleton<PlayerData>.Instance.GetBuildDataByUid(bid);
            foreach (var resource in building.BuildingResource)
            {
                // The time gap is divided by 1000, so server time and Timestamp are treated as
                // milliseconds. For example, a gap of 7,200,000 ms gives 7200 s, and at 300 per
                // hour that gives deltaRes = 7200*300/3600 = 600.
                int timeSpace = ((int)(Utility.GetServerTime() - building.Timestamp)) / 1000; // 时间差(秒)
                int deltaRes = timeSpace * resource.ValuePerHour / 3600;
                int curRes = resource.ResourceValue + deltaRes;

                // A resource with nothing to collect can never overflow, so it is skipped.
                if (curRes <= 0)
                {
                    continue;
                }
                // The free storage is the player's maximum for this resource type minus the amount
                // currently held.
                int nonstorageRes = NoObjSingleton<PlayerData>.Instance.GetMaxResourceByResouceType(resource.ResourceType) -
                                    NoObjSingleton<PlayerData>.Instance.GetResourceByResourceType(resource.ResourceType);
                if (curRes > nonstorageRes)
                {
                    // 提示储存已满
                    MessageBoxManager.ShowFloatTip(LangUtil.GetString("UI_Message_Text_Resfull"));
                }
            }
        }
    }
}
