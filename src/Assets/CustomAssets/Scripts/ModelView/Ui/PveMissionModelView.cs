/*
 * Builds the PVE mission list when the component wakes. If MissionList is still null, InitData
 * walks the scenes in the GdsPveScene table and creates one PveMissionState per valid scene. It
 * takes the finished flag and challenge data from the matching ProtoPve record in PlayerData, or
 * uses defaults when the player has no record, and then adds the rewards. If the list already
 * exists, RefreshData only updates finished flags and challenge data from the player's records and
 * never adds or removes missions.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;

using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Model.Pve;
using Google.Protobuf.Collections;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class PveMissionModelView : WindowModelViewBase
	{
        public List<PveMissionState> MissionList;
		public GdsPveScene PveMissionInfo;

	    protected void Awake()
        {
            InitMissionList();
        }

        private void InitData()
        {
            PveMissionInfo = Singleton<GdsManager>.Instance.GetGds<GdsPveScene>();
            MissionList=new List<PveMissionState>();
			RepeatedField<ProtoPve> pves = NoObjSingleton<PlayerData>.Instance.PveData;
            foreach (KeyValuePair<int, PveScene> pair in PveMissionInfo.GetAllItem())
            {
                PveScene pveScene = pair.Value;
                // Null rows and negative ids are skipped, so they never produce a mission.
                if (pveScene== null || pveScene.Id < 0)
                    continue;
                PveMissionState mission = new PveMissionState();
                mission.Id = pveScene.Id;
                bool hasData = false;
                // Linear search of the player's records for each scene; the first record with the
                // same id is used.
                foreach (ProtoPve p in pves)
                {
                    if (p.Id == mission.Id)
                    {
                        ProtoPve pve = p;
                        mission.Finished = pve.Status;
                        mission.InitChallenge(pveScene, pve);
                        hasData = true;
                        break;
                    }
                }
                // A scene with no player record counts as not finished and gets its challenge
                // state from the scene alone, with a null record.
                if (!hasData)
                {
                    mission.Finished = false;
                    mission.InitChallenge(pveScene, null);
                }
                // Rewards come only from the scene table, so they are set the same way whether or
                // not a player record exists.
                mission.InitReward(pveScene);
                MissionList.Add(mission);
            }
        }

        private void InitMissionList()
        {
            if (MissionList == null)
            {
                InitData();
            }
            else
            {
                RefreshData();
            }
        }

	    private void RefreshData()
	    {
            foreach (PveMissionState mission in MissionList)
            {
				// Missions with no matching player record keep their previous state here.
				foreach (ProtoPve p in NoObjSingleton<PlayerData>.Instance.PveData)
                {
                    if (p.Id == mission.Id)
                    {
						ProtoPve pve = p;
                        mission.Finished = pve.Status;
                        mission.RefreshChallenge(pve);

                        break;

                    }
                }
            }
	    }
	}
}
