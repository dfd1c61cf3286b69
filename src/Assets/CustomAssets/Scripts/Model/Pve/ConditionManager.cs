/*
 * Tracks star-condition progress for each scene. When GDS loading finishes, it builds a map from
 * every PveScene row: scene id to condition id to TargetInfo, with every flag cleared. Each PVE
 * data update from PlayerData then sets flags for the conditions the server lists. The getters and
 * the setter treat scene id 0 as scene 1, but the update path does not. Both event subscriptions
 * exist only between OnEnable and OnDisable, so the map stays empty unless GDS loading completes
 * while the manager is enabled.
 */
namespace Assets.CustomAssets.Scripts.Model.Pve
{
    using Assets.CustomAssets.Scripts.Foundation.Common;
    using Assets.CustomAssets.Scripts.Model.Gds;
    using Assets.CustomAssets.Scripts.Model.Player;
    using Assets.CustomAssets.Scripts.ModelView.LoadingItems;
    using Assets.CustomAssets.Scripts.View.Pve;
    using Google.Protobuf.Collections;
    using ProtoBufMsg;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UFramework;

    public class ConditionManager : Singleton<ConditionManager>
    {
        /// <summary>
        /// Maps scene id to (condition id to TargetInfo), and only InitMissionDic fills it.
        /// </summary>
        private Dictionary<int, Dictionary<int, TargetInfo>> _missionConditionDic = new Dictionary<int, Dictionary<int, TargetInfo>>();

        /// <summary>
        /// Unlike the other lookups, this one indexes directly, so an unknown scene id throws
        /// KeyNotFoundException; id 0 reads scene 1.
        /// </summary>
        public Dictionary<int, TargetInfo> GetTargetInfoDic(int sceneId)
        {
            if (sceneId == 0)
            {
                return _missionConditionDic[1];
            }
            else
            {
                return _missionConditionDic[sceneId];
            }
        }

        /// <summary>
        /// Ignores a scene or condition that is not in the map. For example, (0, 5, true) sets
        /// condition 5 of scene 1 if that condition exists.
        /// </summary>
        public void SetTargetInfo(int sceneId, int conditionId, bool value)
        {
            sceneId = sceneId == 0 ? 1 : sceneId;
            if (_missionConditionDic.ContainsKey(sceneId) && _missionConditionDic[sceneId].ContainsKey(conditionId))
            {
                _missionConditionDic[sceneId][conditionId].IsFinish = value;
            }
        }

        /// <summary>
        /// An unknown scene or condition reads as not finished.
        /// </summary>
        public bool GetTargetInfoIsFinish(int sceneId, int conditionId)
        {
            sceneId = sceneId == 0 ? 1 : sceneId;
            if (_missionConditionDic.ContainsKey(sceneId) && _missionConditionDic[sceneId].ContainsKey(conditionId))
            {
                return _missionConditionDic[sceneId][conditionId].IsFinish;
            }
            return false;
        }

        /// <summary>
        /// Returns string.Empty for an unknown scene or condition pair.
        /// </summary>
        public string GetDescription(int sceneId, int conditionId)
        {
            sceneId = sceneId == 0 ? 1 : sceneId;
            if (_missionConditionDic.ContainsKey(sceneId) && _missionConditionDic[sceneId].ContainsKey(conditionId))
            {
                return _missionConditionDic[sceneId][conditionId].Description();
            }
            return string.Empty;
        }

        protected void OnEnable()
        {
            LoadingGdsLoadingItem.GdsLoadingFinished += InitMissionDic;
            PlayerData.PveDataUpdateAction += UpdateMissionDic;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            LoadingGdsLoadingItem.GdsLoadingFinished -= InitMissionDic;
            PlayerData.PveDataUpdateAction -= UpdateMissionDic;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a scene id that is already present or a
        /// repeated condition id within a scene, so this expects a single run on an empty map.
        /// </summary>
        private void InitMissionDic()
        {
            Dictionary<int, PveScene> infos = NoObjSingleton<GdsManager>.Instance.GetGds<GdsPveScene>().GetAllItem();
            foreach (var infoData in infos)
            {
                Dictionary<int, TargetInfo> targetinfoDic = new Dictionary<int, TargetInfo>();
                foreach (var condition in infoData.Value.FullStarConditionType)
                {
                    TargetInfo targetInfo = new TargetInfo();
                    targetInfo.SetData(condition); ;
                    targetInfo.IsFinish = false;
                    targetinfoDic.Add(targetInfo.TargetInfoId, targetInfo);
                }
                _missionConditionDic.Add(infoData.Value.Id, targetinfoDic);
            }
        }

        /// <summary>
        /// Only ever sets flags to true, never clears them. A null list is ignored, and so are
        /// scene or condition ids absent from the map.
        /// </summary>
        private void UpdateMissionDic(RepeatedField<ProtoPve> protoPves)
        {
            if (protoPves == null) return;
            foreach (var protoPve in protoPves)
            {
                if (_missionConditionDic.ContainsKey(protoPve.Id))
                {
                    //成就是累计
                    foreach (int condition in protoPve.ConditionTypes)
                    {
                        if (_missionConditionDic[protoPve.Id].ContainsKey(condition))
                        {
                            _missionConditionDic[protoPve.Id][condition].IsFinish = true;
                        }
                    }
                }
            }

            EDebug.Log(string.Empty + _missionConditionDic.Count);
        }
    }
}
