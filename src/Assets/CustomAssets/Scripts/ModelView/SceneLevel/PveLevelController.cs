/*
 * Picks the layout for the current PVE level and spawns the battle's heroes into it. On enable it
 * activates the first LevelItem whose Level equals BattleData.SceneId, and instantiates one hero
 * prefab per BattleData.HeroData entry around that item's start point. The spawned list then goes
 * to the behavior tree under the level root as its Players variable. If no LevelItem matches,
 * nothing is activated or spawned.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Hero;
using BehaviorDesigner.Runtime;
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.Albetro.Cod.Protocol;
using HeroList = UFramework.HeroList;

namespace Assets.CustomAssets.Scripts.ModelView.SceneLevel
{
    /// <summary>
    /// 此管理器实现根据不同关卡配置不同场景的逻辑实现
    /// </summary>
    public class PveLevelController : MonoBehaviour
    {
        //预制体路径，需要补全英雄名字后面拼一个Hero.prefab
        private const string HeroModelPath = "Assets/SAC_CustomAssets/Res/Role/";
        /// <summary>
        /// 关卡道具,这块需要根据策划需求加载场景预制体
        /// </summary>
        [Serializable]
        public class LevelItem
        {
            public int Level;
            public GameObject LevelRoot;
            public Transform PlayerInitPosition;
        }

        /// <summary>
        /// 关卡道具列表
        /// </summary>

        [SerializeField]
        protected LevelItem[] LevelItemList;

        //当前选中关卡
        private LevelItem _currentLevelItem;

        //出生位置共享数据
        private SharedGameObjectList _players;

        //偏移量
        private Vector3[] _playersOffset = new Vector3[]
        {
            Vector3.zero,
            new Vector3(-2f,0f,2f),
            new Vector3(2f,0f,2f),
            new Vector3(0f,0f,4f),
            new Vector3(0f,0f,2f)
        };

        //关卡选择逻辑也是初始化逻辑加载英雄
        protected void OnEnable()
        {
            SetLevelActive();
        }
        private void  SetLevelActive()
        {
            foreach (LevelItem levelItem in LevelItemList)
            {
                if (levelItem.Level == BattleData.Instance.SceneId)
                {
                    // The root is activated before spawning because GetComponentInChildren in
                    // InitHeroes skips inactive objects.
                    levelItem.LevelRoot.SetActive(true);
                    _currentLevelItem = levelItem;
                    InitHeroes();
                    return;
                }
            }
            return;
        }

        //通过数据加载英雄逻辑
        private void InitHeroes()
        {
            int nPosAdd = 0;
            _players = new SharedGameObjectList();
            _players.Value = new List<GameObject>();
            foreach (KeyValuePair<int, ProtoHero> temp in BattleData.Instance.HeroData)
            {
                HeroList data = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(temp.Value.TypeId);

                //这里资源服需求加载路径
                GameObject prefab = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<GameObject>(HeroModelPath + data.ModelName);
                // The asset path is the prefix plus the table's ModelName. The hero view receives
                // the HeroData key as its Id, not the TypeId used for the table lookup.
                GameObject player = GameObject.Instantiate(prefab);
                player.GetComponent<HeroModelView>().Id = temp.Key;
                // Heroes take offsets in dictionary enumeration order, one each, so at most five
                // heroes can be placed. For example, a start point of (10,0,10) puts the second
                // hero at (8,0,12).
                player.transform.position = _currentLevelItem.PlayerInitPosition.position + _playersOffset[nPosAdd];
                nPosAdd++;
                player.transform.SetParent(_currentLevelItem.LevelRoot.transform);
                _players.Value.Add(player);
            }
            // The list is wrapped in a SharedGameObjectList and passed as an object; the first
            // BehaviorTree found under the level root receives it.
            _currentLevelItem.LevelRoot.GetComponentInChildren<BehaviorDesigner.Runtime.BehaviorTree>().SetVariableValue("Players", (object)_players);
        }
    }
}
