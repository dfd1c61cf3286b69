/*
 * Spawns the battle's hero models once the battle start data is ready, and files them into the
 * shared behavior tree variables that the rest of the tree reads. OnStart clears the done flag and
 * starts a coroutine. The coroutine waits frame by frame for BattleData, instantiates one model
 * per hero entry, then adds the companion NPCs to the same lists. OnUpdate reports Running until
 * the coroutine sets the flag, then Success.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Hero;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
    [TaskCategory("Customization")]
	public class InitHeroes : Action
	{
	    /// <summary>
	    /// World position for the leading hero; the other heroes are placed relative to it.
	    /// </summary>
	    public SharedVector3 HeroesInitPosition;
        public SharedTransform HeroesRoot;
	    /// <summary>
	    /// These objects are not instantiated or moved here; they only receive a formation offset
	    /// and join the hero lists.
	    /// </summary>
	    public SharedGameObjectList ActWithHeroesNpcList;//伴随玩家auto的NPC列表
        
	    public SharedGameObject LeadingHero;
	    public SharedGameObjectList LeadingHeroList;
	    public SharedGameObjectList PlayesList;
	    public SharedGameObjectList OtherHeroesList;

        private const string HeroModelPath = "Prefabs/HeroModel/";

	    private bool _inited;
        /// <summary>
        /// Non-leading heroes and companion NPCs share one running index into this table, so
        /// together they can number at most four.
        /// </summary>
        private readonly Vector3[] _playersOffset = new Vector3[] { new Vector3(-2f, 0, 2f),new Vector3(2f, 0, 2f),new Vector3(0, 0, 4f), new Vector3(0f, 0, 2f) };//固定顺序

	    public override void OnStart()
	    {
	        base.OnStart();
	        // Reset so that a rerun of this task waits for its own coroutine.
	        _inited = false;
            StartCoroutine(InitHeroesCoroutine());
        }

        private IEnumerator InitHeroesCoroutine()
	    {
            // Polls once per frame until BattleData says the start data is in.
            while (!NoObjSingleton<BattleData>.Instance.PveBeginDataReady)
            {
                yield return null;
            }

	        int playesIndex = 0;
	        foreach (var battleDataHero in NoObjSingleton<BattleData>.Instance.HeroData)
	        {
	            HeroList heroInfo = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(battleDataHero.Value.TypeId);
	            // The prefab path is the fixed folder plus the hero's configured ModelName.
	            var heroPathInfo = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<GameObject>(HeroModelPath + heroInfo.ModelName);
	            var heroModel = Object.Instantiate(heroPathInfo);
                // The view gets the HeroData key as Id, and the character component gets the type
                // id.
                heroModel.GetComponent<HeroModelView>().Id = battleDataHero.Key;
	            heroModel.GetComponent<CharacterObjPrefab>().CharacterId = battleDataHero.Value.TypeId;
	            // The hero with type id 101 becomes the leading hero, with a zero destination
	            // offset, standing exactly on the start position.
	            if (battleDataHero.Value.TypeId == 101)
	            {
	                LeadingHero.Value = heroModel;
                    LeadingHeroList.Value.Add(heroModel);
	                heroModel.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().SetVariableValue("DestinationOffset", new Vector3(0f, 0, 0f));
                    heroModel.transform.position = HeroesInitPosition.Value;
	            }
	            else
	            {
                    OtherHeroesList.Value.Add(heroModel);
	                heroModel.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().SetVariableValue("DestinationOffset", _playersOffset[playesIndex]);
                    // Example: start (10,0,5) with the first slot (-2,0,2) gives (8,0,7); the slot
                    // is also kept as the destination offset.
                    heroModel.transform.position = HeroesInitPosition.Value +_playersOffset[playesIndex];
	                playesIndex++;
	            }

	            // Every hero is parented under HeroesRoot and appended to PlayesList; no list is
	            // cleared here.
	            heroModel.transform.SetParent(HeroesRoot.Value);
                PlayesList.Value.Add(heroModel);
	        }

	        foreach (var actWithHeroesNpcObject in ActWithHeroesNpcList.Value)
	        {
                PlayesList.Value.Add(actWithHeroesNpcObject);
                OtherHeroesList.Value.Add(actWithHeroesNpcObject);
                // NPCs continue the slot numbering after the heroes, so with two non-leading
                // heroes the first NPC takes (0,0,4).
                actWithHeroesNpcObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().SetVariableValue("DestinationOffset", _playersOffset[playesIndex]);
                playesIndex++;
            }

            _inited = true;
        }

        public override TaskStatus OnUpdate()
        {
            base.OnUpdate();
            return _inited ? TaskStatus.Success : TaskStatus.Running;
        }
    }
}
