/*
 * Holds the state of the current battle scene: hero records and objects, mission targets, units to
 * protect and kill, minimap entries for every scene, and the battle clock. TimeStart sets
 * BattleTotalTime and starts a coroutine that posts BattleTimeEvent once a second, and TimeEnd
 * stops it. Scenes 0 and 1 count up from zero, while other scenes count down from their table time
 * limit. Scene 0 reads scene 1's table row and minimap entry. Minimap entries come from a text
 * resource or from the scene table, and a later load replaces an earlier entry with the same id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Foundation.Common;
using static Assets.CustomAssets.Scripts.Foundation.Camera.DrawMapFromCamera;
using Assets.CustomAssets.Scripts.Model.Gds;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Player
{
    public class BattleData :NoObjSingleton<BattleData>
    {
        #region 数据
        public readonly Dictionary<int,ProtoHero> HeroData = new Dictionary<int, ProtoHero>();
        public readonly Dictionary<int, GameObject> HeroObjData = new Dictionary<int, GameObject>();
        public Dictionary<int, PlayerSkill> SkillData = new Dictionary<int, PlayerSkill>();
        public bool PveBeginDataReady = false;
        public List<int> ChangeList = new List<int>();
        public static Action BattleDataChange;
        public static Action<int> BattleTimeEvent;
        public static Action<int> BattlePassAction;
        public int SceneId;
        public string Token;
        public string SceneName;
        public int BattleTotalTime = 0;
        /// <summary>
        /// Handle of the running clock coroutine, or null when the clock is stopped. TimeStart
        /// checks it so that a second call does not start a second clock.
        /// </summary>
        private Coroutine _isTimeEvent;
        /// <summary>
        /// Loop condition of TimeOneSecond. TimeEnd clears it along with stopping the coroutine.
        /// </summary>
        private bool _needTimeEvent = false;
        public string Reason = "Time Out!!!";
        private bool _isPass;
        public bool IsQuit = false;

        public Dictionary<int, TargetInfo> MainMissionData = new Dictionary<int, TargetInfo>();
        public Dictionary<int, TargetInfo> SubMissionData = new Dictionary<int, TargetInfo>();
        public List<GameObject> ProtectObjData = new List<GameObject>();
        public List<GameObject> KillObjData = new List<GameObject>();

        public Dictionary<int, List<GameObject>> Strikes2MonsterData =
            new Dictionary<int, List<GameObject>>();
        #endregion
        private Dictionary<int, MiniMapInfo> _sceneMapInfos = new Dictionary<int, MiniMapInfo>();

        public bool IsPass
        {
            get { return _isPass; }
            // Setting the current value again does nothing. Only a change from false to true posts
            // BattlePassAction with the scene id, and going back to false is silent.
            set
            {
                if (_isPass == value)
                {
                    return ;
                }
                _isPass = value;
                if (_isPass)
                {
                    BattlePassAction.SafePostEvent(SceneId);
                }
            }
        }

        public MiniMapInfo CurrentMapInfo
        {
            get
            {
                // Throws KeyNotFoundException if the scene's minimap entry has not been loaded by
                // InitMapData or InitGdsMiniMap.
                if (SceneId == 0)
                {
                    return _sceneMapInfos[1];
                }
                return _sceneMapInfos[SceneId];
            }
        }

        /// <summary>
        /// Keeps the num smallest hero ids in HeroObjData and removes the rest. Example: ids 7, 3,
        /// 5 with num 2 sort to 3, 5, 7, and the counter reaches 3 at id 7, so only 7 is removed. A
        /// num of 0 or less removes every entry. HeroData is not touched, and the change event
        /// fires even when nothing was removed.
        /// </summary>
        public void ResetPeopleNum(int num)
        {
            List<int> heroIds = new List<int>();
            foreach (var id in HeroObjData)
            {
                heroIds.Add(id.Key);
            }
            heroIds.Sort(IdSort);
            int num1 = 0;
            List<int> deId = new List<int>();
            foreach (var id in heroIds)
            {
                num1++;
                if (num1 > num)
                {
                    deId.Add(id);
                }
            }
            foreach (var id in deId)
            {
                HeroObjData.Remove(id);
            }
            BattleDataChange.SafePostEvent();
        }

        public void InitMissionInfo()
        {
            // Mission targets come from the current scene; scene 0 reads scene 1.
            PveScene item = Singleton<GdsManager>.Instance.GetGds<GdsPveScene>().GetItemById((SceneId == 0) ? 1 : SceneId);
            // Each id in the scene's full-star condition list becomes one main mission target. Add
            // throws on an id that is already present, so calling this twice without clearing
            // MainMissionData fails.
            var mMsdIds = item.FullStarConditionType;
            foreach (var id in mMsdIds)
            {
                var info = new TargetInfo();
                info.SetData(id);
                MainMissionData.Add(id, info);
            }
        }

        #region 小地图数据
        private const string MapDataFileName = "MiniMap/SceneMiniMap";
        /// <summary>
        /// Records are separated by ";\r\n", and any record that still holds a CR or LF is skipped.
        /// Each record must list the labels Id:, CoordinateX:, CoordinateY: and PicName: in that
        /// order, and each value is the text between its label and the next label. Example:
        /// "Id:2CoordinateX:100CoordinateY:80PicName:m2" gives "2", "100", "80" and "m2". A label
        /// out of order gives a negative length and throws. An Id that is not an integer throws
        /// FormatException.
        /// </summary>
        private void InitMapData()
        {
            // Resources.Load returns null when the asset is missing, and reading .text then
            // throws.
            var dataText = Resources.Load<TextAsset>(MapDataFileName).text;
            if (!string.IsNullOrEmpty(dataText))
            {    
                var miniMapInfos = dataText.Split(new string[]{";\r\n"}, StringSplitOptions.RemoveEmptyEntries);
                foreach (var mapInfo in miniMapInfos)
                {
                    if (mapInfo.Contains("\r") || mapInfo.Contains("\n"))
                    {
                        continue;
                    }  
                    var id = mapInfo.Substring(mapInfo.IndexOf("Id:") + 3, (mapInfo.IndexOf("CoordinateX:") - (mapInfo.IndexOf("Id:")+3)));
                    var coordinateX = mapInfo.Substring(mapInfo.IndexOf("CoordinateX:") + 12, (mapInfo.IndexOf("CoordinateY:") - (mapInfo.IndexOf("CoordinateX:")+12)));
                    var coordinateY = mapInfo.Substring(mapInfo.IndexOf("CoordinateY:") + 12, (mapInfo.IndexOf("PicName:") - (mapInfo.IndexOf("CoordinateY:")+12)));
                    var picName = mapInfo.Substring(mapInfo.IndexOf("PicName:") + 8);
                    MiniMapInfo _miniMapInfo = new MiniMapInfo();
                    _miniMapInfo.Id = id;
                    _miniMapInfo.CoordinateX = coordinateX;
                    _miniMapInfo.CoordinateY = coordinateY;
                    _miniMapInfo.PicName = picName;
                    // A later record with the same id replaces the earlier one.
                    if (_sceneMapInfos.ContainsKey(int.Parse(_miniMapInfo.Id)))
                    {
                        _sceneMapInfos[int.Parse(_miniMapInfo.Id)] = _miniMapInfo;
                    }
                    else
                    {
                        _sceneMapInfos.Add(int.Parse(_miniMapInfo.Id), _miniMapInfo);
                    }
                    
                }
            }
        }
        
        /// <summary>
        /// Builds one entry per scene table row, storing the minimap width and height in the
        /// coordinate fields. It replaces any entry with the same id loaded from the text file, so
        /// the order of the two loads decides which one wins.
        /// </summary>
        public void InitGdsMiniMap()
        {
            var allItem = Singleton<GdsManager>.Instance.GetGds<GdsPveScene>().GetAllItem();
            foreach (var keyValuePair in allItem)
            {
                MiniMapInfo _miniMapInfo = new MiniMapInfo();
                _miniMapInfo.Id = keyValuePair.Value.Id.ToString();
                _miniMapInfo.PicName = keyValuePair.Value.MiniMapImage;
                _miniMapInfo.CoordinateX = keyValuePair.Value.MiniMapWidth;
                _miniMapInfo.CoordinateY = keyValuePair.Value.MiniMapHeight;
                if (_sceneMapInfos.ContainsKey(int.Parse(_miniMapInfo.Id)))
                {
                    _sceneMapInfos[int.Parse(_miniMapInfo.Id)] = _miniMapInfo;
                }
                else
                {
                    _sceneMapInfos.Add(int.Parse(_miniMapInfo.Id),_miniMapInfo);
                }
            }
        }
        #endregion
        
        private int IdSort(int a, int b)
        {
            if (a > b)
            {
                return 1;
            }
            if (a < b)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The value is posted before each one-second wait, so the first event fires as soon as the
        /// clock starts. Example: a time limit of 300 posts 299 at once, then 298 a second later.
        /// Countdown stops at 0, but the event keeps firing until TimeEnd. The flag is checked only
        /// after each wait.
        /// </summary>
        private IEnumerator TimeOneSecond()
        {
            while (_needTimeEvent)
            {
                if (SceneId == 0 || SceneId == 1)
                {
                    BattleTotalTime++;
                }
                else if(BattleTotalTime > 0)
                {
                    BattleTotalTime--;                    
                }
              
                BattleTimeEvent.SafePostEvent(BattleTotalTime);
                yield return new WaitForSeconds(1.0f);
            }
            yield return null;
        }
        /// <summary>
        /// A repeated id replaces the stored object and logs a warning.
        /// </summary>
        public void GetDemoCharacterData(GameObject obj, int id)
        {
            if (HeroObjData.ContainsKey(id))
            {
                HeroObjData[id] = obj;
                UnityEngine.Debug.LogWarning("英雄数据已存在，请检查ID");
            }
            else
            {
                HeroObjData.Add(id, obj);
            }
        }

        public void TimeStart()
        {
            if (_isTimeEvent == null)
            {
                if (SceneId == 0 || SceneId == 1)
                {
                    BattleTotalTime = 0;
                }
                else
                    BattleTotalTime = int.Parse(Singleton<GdsManager>.Instance.GetGds<GdsPveScene>().GetItemById((SceneId == 0) ? 1 : SceneId).TimeLimit);

                _needTimeEvent = true;
                _isTimeEvent = Utility.UtilityStartCoroutine(TimeOneSecond());
            }
        }

        public void TimeEnd()
        {
            if (_isTimeEvent != null)
            {
                _needTimeEvent = false;
                Utility.UtilityStopCoroutine(_isTimeEvent);
                _isTimeEvent = null;
            }

        }

        public void AddProtectUnit(GameObject unit)
        {
            // List.Contains compares by equality, so a unit already present keeps its index. Each
            // unit appears at most once.
            if (ProtectObjData.Contains(unit))
            {
                ProtectObjData[ProtectObjData.IndexOf(unit)] = unit;
            }
            else
                ProtectObjData.Add(unit);
        }

        public void AddKillUnit(GameObject unit)
        {
            // Same rule as AddProtectUnit: each unit appears at most once and keeps its first
            // position.
            if (KillObjData.Contains(unit))
            {
                KillObjData[KillObjData.IndexOf(unit)] = unit;
            }
            else
                KillObjData.Add(unit);
        }

    } 
}
