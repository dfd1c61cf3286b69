/*
 * Hosts a PvP battle. Awake creates the BattleService, registers the effect pool and records the
 * starting time scale. Start initialises the service from the stored protobuf battle data when
 * there is any, or from its internal setup otherwise. It then spawns one ArmyNode per alive troop
 * and opens the HUD and the start tips. LateUpdate moves the state from Init to Started once every
 * army node has finished initialising and OnTipsReady has been invoked, and from Win or Lose to
 * End with a delayed result window. FixedUpdate steps the battle logic only while Started, and the
 * static Pause, Resume and SpeedUp set Time.timeScale relative to the recorded scale.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.View.PvpBattle.Entities;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using BattleLogic;
using BattleLogic.Entities;
using BattleLogic.Model;
using PathologicalGames;
using UnityEngine;


namespace Assets.CustomAssets.Scripts.View.PvpBattle
{
	public class BattleFieldView : MonoBehaviour 
	{
		#region fields
		public GameObject ArmyNodePrefab;
		
		public Transform[] RedArmySpawnPts;
		public Transform[] BlueArmySpawnPts;

		public Terrain Terrain { get; private set; }
		
		private BattleService _service;
		private List<ArmyNode> _allArmyNodes;
		private SpawnPool _effectPool;

		public static Action OnTipsReady;
		private bool _tipsReady = false;

		/// <summary>
		/// Static so the static Pause, Resume and SpeedUp can use it. OnDisable restores it, so
		/// leaving the battle while paused or sped up does not keep the changed scale.
		/// </summary>
		private static float _oriTimeScale;

		private static float _enterTime = 0f;

		#endregion

		#region monoBehaviours
		public static float TimeElapsed { get; private set; }


		private void Awake()
		{
			_effectPool = GetComponent<SpawnPool>();
			SpawnPoolReference.Current = _effectPool;
			
			_allArmyNodes = new List<ArmyNode>();

			_service = new BattleService(Singleton<GdsManager>.Instance);
			_service.BattleState = BattleState.None;
			
			_oriTimeScale = Time.timeScale;
			
			_enterTime = Time.timeSinceLevelLoad;
			TimeElapsed = 0f;
		}

		private void OnEnable()
		{
			// Replaces any earlier handler. Calling OnTipsReady is the only thing that sets
			// _tipsReady, which _CheckInit needs before the battle can start.
			OnTipsReady = () =>
			                          {
				                          _tipsReady = true;
			                          };
		}

		private void OnDisable()
		{
			Time.timeScale = _oriTimeScale;
		}

		private void OnDestroy()
		{
			_service.Release();
		}


		private void Start()
		{

			if (NoObjSingleton<WorldMapData>.Instance.CurrentPvpData == null)
			{
				_service.InternalInit();
			}
			else
			{
				_service.InitWithProtobuf(NoObjSingleton<WorldMapData>.Instance.CurrentPvpData);
			}

			foreach (var pair in _service.BattleManager.AliveTroops)
			{
				var army = pair.Value;
				var node = InitArmyNode(army);
				_allArmyNodes.Add(node);
			}
			
			_service.BattleState = BattleState.Init;

			CODWindowManager.Instance.Open(UiViewEnum.PvpHudView, _service, WindowLayer.Screen, WindowAni.DefaultOpen);
			CODWindowManager.Instance.Open(UiViewEnum.PvpStartTipsView, null, WindowLayer.Popup, WindowAni.DefaultOpen);
		}

		private ArmyNode InitArmyNode(ArmyEntity army)
		{
			// The holder object is named from the army's side and id joined by a dash; the prefab
			// instance under it carries the ArmyNode.
			var node = new GameObject(army.Side + "-" + army.ArmyId);
			node.transform.SetParent(transform);

			var pos = new Vector3(army.Position.x, army.Position.y, army.Position.z);
			var forward = new Vector3(army.Forward.x, army.Forward.y, army.Forward.z);
			var armyObj = Instantiate(ArmyNodePrefab, pos,
			                   Quaternion.LookRotation(forward),
			                   node.transform);
			armyObj.name = "ArmyNode";
			var armyNode = armyObj.GetComponent<ArmyNode>();
			armyNode.Bind(army);

			return armyNode;
		}

		// Update is called once per frame
		private void Update () 
		{
			//because service is pause by timescale,so we need to calc timeElapsed.
			TimeElapsed = Time.timeSinceLevelLoad - _enterTime;
		}
		
		void FixedUpdate()
		{
			if (_service.BattleState == BattleState.Started)
			{
				// Logic advances by the fixed step and only while Started. Unity does not call
				// FixedUpdate while Pause holds the time scale at 0.
				_service.RunOneStep(Time.fixedDeltaTime);
				_service.LateUpdate();
			}
		}

		private void LateUpdate()
		{
			switch (_service.BattleState)
			{
				case BattleState.Init:
				{
					_CheckInit();
					break;
				}
				case BattleState.Started:
				{
					break;
				}
				case BattleState.Win:
				case BattleState.Lose:
				{
					ShowResultUi();
					break;
				}
			}
		}

		private void _CheckInit()
		{
			var ready = true;
			foreach (var armyNode in _allArmyNodes)
			{
				if (!armyNode.Initialized)
				{
					ready = false;
					break;
				}
			}
			
			// Both conditions are needed: every army's units must be spawned and the tips signal
			// must have arrived. The check repeats on each LateUpdate while the state is Init.
			ready = ready && _tipsReady;
			if (ready)
			{
				_service.BattleState = BattleState.Started;
			}
		}

		public float GetHeightOnTerrain(Vector3 pos)
		{
			return Terrain.SampleHeight(pos);
		}

		private void ShowResultUi()
		{
			// Setting End first keeps LateUpdate from starting another result coroutine on the
			// next frame.
			_service.BattleState = BattleState.End;
			
			StartCoroutine(_ShowResultUi());
		}

		private System.Collections.IEnumerator _ShowResultUi()
		{
			// This wait uses scaled time, so it does not finish while the battle is paused.
			yield return new WaitForSeconds(2.5f);
			
			CODWindowManager.Instance.Open(UiViewEnum.PvpEndResultView, null, WindowLayer.Screen, WindowAni.DefaultOpen);
		}

		public static void Pause()
		{
			Time.timeScale = 0f;
		}

		public static void Resume()
		{
			Time.timeScale = _oriTimeScale;
		}

		public static void SpeedUp(int speed)
		{
			// Speed 0 restores the recorded scale and 1 multiplies it by 1.5, so 1.0 becomes 1.5.
			// Any other value leaves the scale unchanged.
			if (speed == 0)
			{
				Time.timeScale = _oriTimeScale;
			}
			else if (speed == 1)
			{
				Time.timeScale = _oriTimeScale * 1.5f;
			}
		}

		#endregion
	}
}
