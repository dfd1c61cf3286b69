/*
 * Collects PvP battle pushes from the server and simulates them on the client, one per frame.
 * Start registers the push handler, which queues each request with State 0. LateUpdate then runs
 * ResolvePvpBattle, which takes the first pending request, runs a standalone BattleService,
 * uploads the result tagged with the battle id, and removes the request.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using static Com.Albetro.Cod.Protocol.CmdWrapper.Types;
using UFramework;

namespace Assets.CustomAssets.Scripts.Model.World
{
    public class BattleRequest
    {
		/// <summary>
		/// 0 means waiting, 1 means being simulated, and 2 means done just before removal; only 0
		/// is picked up.
		/// </summary>
		public int State;
        public PushPvpStart Data;
    }

    public class PvpBattleResolver : Singleton<PvpBattleResolver>
    {
        /// <summary>
        /// This list is written by the push handler and read in LateUpdate, both on the main thread (pushes are dispatched from Utility.LateUpdate).
        /// </summary>
        public readonly List<BattleRequest> AllBattleRequests = new List<BattleRequest>();

        // at main thread.
        private void Start()
        {
            NoObjSingleton<PomeloClient>.Instance.On(CmdType.PushPvpStart, OnBattleRequest);
        }

        // at main thread, dispatched from Utility.LateUpdate.
        private void OnBattleRequest(byte[] data)
        {
            var push = PushPvpStart.Parser.ParseFrom(data);
            AllBattleRequests.Add(new BattleRequest
            {
				State = 0,
                Data = push,
            });
        }

        // main thread in late update.
        private void ResolvePvpBattle()
        {
            // Find returns the first waiting request in arrival order, so requests resolve first
            // in, first out.
            var battle = AllBattleRequests.Find((request => request.State == 0));
            if (battle == null)
            {
                return;
            }

            battle.State = 1;
            var message = battle.Data;

            var svc = new BattleLogic.BattleService(Singleton<GdsManager>.Instance);
            svc.InitWithProtobuf(message);
            svc.RunStandalone();
            var notify = svc.ResultData;
            // The result carries the push's BattleId, so the upload names the battle it belongs
            // to.
            notify.BattleId = message.BattleId;

            NoObjSingleton<PomeloClient>.Instance.Notify(CmdType.NotifyPvpInfoUpload, notify);
            svc.Release();

            battle.State = 2;
            AllBattleRequests.Remove(battle);
        }

        private void LateUpdate()
        {
            if (AllBattleRequests.Count > 0)
            {
                ResolvePvpBattle();
            }
        }
    }
}
