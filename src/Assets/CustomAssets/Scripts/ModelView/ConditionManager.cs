/*
 * Tracks, for each PVE scene, which star conditions the player has finished. When the GDS tables
 * finish loading, InitMissionDic builds one TargetInfo per entry of each scene's
 * FullStarConditionType, all unfinished. When player PVE data arrives, UpdateMissionDic marks the
 * conditions the server reports as finished. The public accessors treat scene id 0 as scene 1, and
 * all of them except GetTargetInfoDic quietly ignore unknown scene or condition ids. The component
 * must be enabled before GDS loading finishes, or the map stays empty.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.NetHelper;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.LoadingItems;
namespace Assets.CustomAssets.Scripts.ModelView
{
    /// <summary>
    /// 星级条件管理器
    /// </summary>
    public class ConditionManager : Singleton<ConditionManager>
    {
        /// <summary>
        /// Outer key is the scene id, inner key is the TargetInfoId that SetData produced.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, TargetInfo>> _missionConditionDic = new Dictionary<int, Dictionary<int, TargetInfo>>(); 

        public Dictionary<int,TargetInfo> GetTargetInfoDic(int sceneId)
        {
            // This lookup is unchecked, so an unknown scene id, or a call before InitMissionDic
            // has run, throws KeyNotFoundException.
            return sceneId == 0 ? _missionConditionDic[1] : _missionConditionDic[sceneId];
        }

        public void SetTargetInfo(int sceneId, int conditionId, bool value)
        {
            sceneId = sceneId == 0 ? 1 : sceneId;
            // Unknown ids are skipped instead of throwing, so the call does nothing for a scene or
            // condition that is not configured.
            if (MissionContainsId(sceneId, conditionId))
            {
                _missionConditionDic[sceneId][conditionId].IsFinish = value;
            }
        }

        public bool GetTargetInfoIsFinish(int sceneId, int conditionId)
        {
            sceneId = sceneId == 0 ? 1 : sceneId;
            // Short-circuits to false when the id pair is not configured.
            return MissionContainsId(sceneId, conditionId) && _missionConditionDic[sceneId][conditionId].IsFinish;
        }

        public string GetDescription(int sceneId, int conditionId)
        {
            sceneId = sceneId == 0 ? 1 : sceneId;
            // Returns an empty string for ids that are not configured.
            return MissionContainsId(sceneId, conditionId) ? _missionConditionDic[sceneId][conditionId].Description() : string.Empty;
        }

        protected void OnEnable()
        {
            // Both handlers stay attached only while enabled; a GDS load or PVE update raised
            // while disabled is missed.
            LoadingGdsLoadingItem.GdsLoadingFinished += InitMissionDic;
            PlayerData.PveDataUpdateAction += UpdateMissionDic;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            LoadingGdsLoadingItem.GdsLoadingFinished -= InitMissionDic;
            PlayerData.PveDataUpdateAction -= UpdateMissionDic;
        }

        private void InitMissionDic()
        {
            // Dictionary.Add rejects a scene id that is already present, so a second run of this
            // method in the same lifetime would throw.
            var dicionary = Singleton<GdsManager>.Instance.GetGds<GdsPveScene>().GetAllItem();
            foreach (var scene in dicionary)
            {
                var dic = new Dictionary<int, TargetInfo>();
                foreach (var value in scene.Value.FullStarConditionType)
                {
                    var conditionBean = new TargetInfo();
                    conditionBean.SetData(value);
                    conditionBean.IsFinish = false;
                    // Two conditions in one scene that produce the same TargetInfoId would throw
                    // here.
                    dic.Add(conditionBean.TargetInfoId,conditionBean);
                }
                _missionConditionDic.Add(scene.Value.Id, dic);
            }
        }

        private void UpdateMissionDic(Google.Protobuf.Collections.RepeatedField<Com.Albetro.Cod.Protocol.ProtoPve> protoPves)
        {
            // A null update leaves every flag as it was.
            if (protoPves == null)
            {
                return;
            }
            foreach (var protoPve in protoPves)
            {
                // Scenes the server sends that are not in the GDS table are skipped.
                if (!_missionConditionDic.ContainsKey(protoPve.Id))
                {
                    continue;
                }
                var pve = protoPve;
                // Only condition ids that the scene defines are used. This path only sets flags to
                // true; clearing a flag needs SetTargetInfo.
                foreach (var test in protoPve.ConditionTypes.Where(condition => _missionConditionDic[pve.Id].ContainsKey(condition)))
                {
                    _missionConditionDic[protoPve.Id][test].IsFinish = true;
                }
            }
            EDebug.Log(string.Empty+_missionConditionDic.Count);
        }

        private bool MissionContainsId(int sceneId, int conditionId)
        {
            return _missionConditionDic.ContainsKey(sceneId) && _missionConditionDic[sceneId].ContainsKey(conditionId);
        }
    }
}
