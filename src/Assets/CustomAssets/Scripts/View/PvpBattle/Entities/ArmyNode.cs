/*
 * Renders one ArmyEntity as a group of BattleUnit objects. Bind is called right after
 * instantiation; it subscribes to the entity's events and registers this node as its ImplRenderer.
 * Start then builds the formation slots, spawns one unit per slot (one per frame) and sets
 * Initialized when done. Each frame, Update copies the logic position and facing onto this
 * transform. State changes are forwarded to every unit, and chasing re-issues MoveTo toward the
 * target every half second. Damage removes visual units so their count follows the logic soldier
 * count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Model.Gds;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model;
using BattleLogic;
using BattleLogic.Entities;
using BattleLogic.Model;
using UnityEngine;


namespace Assets.CustomAssets.Scripts.View.PvpBattle.Entities
{
	public class ArmyNode : MonoBehaviour, IEntityRenderer<ArmyEntity>
	{
		public static Action<int, BattleSide> OnSoliderDead;

		public ArmyEntity Army { get; private set; }
		private float _visiualUnitFactor = 0f;//if the border is not matched with the actually logic unit soldider number.we use

		public List<BattleUnit> Units { get; private set; }
		private List<Vector3> _posInFormation;
		
		private Dictionary<long, int> _armyIdToDamageMap;
		
		private int _currentHp;

		public bool Initialized { get; private set; }

		public GameObject TargetPosHolder { get; private set; }
		
		private void Awake()
		{
			Units = new List<BattleUnit>();
			_posInFormation = new List<Vector3>();
			_armyIdToDamageMap = new Dictionary<long, int>();

			Initialized = false;
			
			TargetPosHolder = new GameObject("TargetPosHolder");
			TargetPosHolder.transform.SetParent(transform.parent);
		}

		private void Start()
		{
			StartCoroutine(InitUnits());
		}

		private void Update()
		{
			transform.position = new Vector3(Army.Position.x, Army.Position.y, Army.Position.z);
			transform.forward = new Vector3(Army.Forward.x, Army.Forward.y, Army.Forward.z);
			
			// Public fields refreshed every frame with the current state name, data and target
			// holder name; "xxx" stands for no target.
			As = Army.Fsm.CurState.Name;
			df = Army.Data;
			rt = Army.RtData;

			if (Army.TargetInfo != null && Army.TargetInfo.Target != null)
			{
				curTargetName = (Army.TargetInfo.Target.ImplRenderer as ArmyNode).transform.parent.name;
			}
			else
			{
				curTargetName = "xxx";
			}
		}

		private void InitUnitsFormation()
		{
			var form = Army.Formation;
			
			if (Army.Context.Service.Config.IsMock)
			{
				for (var idx = 0; idx < form.VSize; idx++)
				{
					// The mock layout is a grid filled row by row. With NumOfLine 4, slot 6 lands
					// in row 1, column 2, at x = Anchor.x + 2 * ColSpace and z = Anchor.y -
					// RowSpace.
					var line = idx / form.NumOfLine;
					var col = idx % form.NumOfLine;
					_posInFormation.Add(new Vector3(form.Anchor.x + col * form.ColSpace, 0, form.Anchor.y - line * form.RowSpace));
				}
			}
			else
			{
				var gdsUnitPos = Singleton<GdsManager>.Instance.GetGds<GdsFormationList>();
				// Otherwise the formation table decides the slot count, overwriting both MaxSize
				// and VSize.
				form.MaxSize = gdsUnitPos.GetItemById(form.Id).Count;
				form.VSize = form.MaxSize;
				_posInFormation = new List<Vector3>();
				var positions = gdsUnitPos.GetPositions(form.Id, form.VSize);
				// Positions come as a flat list of x, z pairs, so slot k reads entries 2k and
				// 2k+1.
				for (var i = 0; i < 2 * form.VSize; i += 2)
				{
					_posInFormation.Add(new Vector3(positions[i], 0, positions[i + 1]));
				}
			}
		}

		private IEnumerator InitUnits()
		{
			InitUnitsFormation();
			var configData = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>();
			var unitCount = Army.RtData.Size;
			var formation = Army.Formation;
			// Soldiers per visual unit: 100 soldiers in 20 slots gives 5. OnTakeDamage relies on
			// this ratio.
			_visiualUnitFactor = unitCount * 1f / formation.VSize;
			var prefab = Resources.Load("Prefabs/PvpBattle/Units/" + configData.GetItemById(Army.Data.Id).ModelName) as GameObject;
			for (var i = 0; i < formation.VSize; ++i)
			{
				var localPos = _posInFormation[i];
				var localRot = transform.rotation;
				// Units are placed using this node's transform at spawn time, but they are
				// parented to the holder rather than to this node.
				var obj = Instantiate(prefab, transform.TransformPoint(localPos), localRot, transform.parent);
				var u = obj.GetComponent<BattleUnit>();
				u.SetOwner(this, localPos);
				Units.Add(u);
				// One unit per frame. Initialized is set only after the loop ends, and that flag
				// is what the battlefield waits on.
				yield return null;
			}

			Initialized = true;
		}

		public void MoveTo(Vector3 pos)
		{
			var t = TargetPosHolder.transform;
			t.position = pos;
			// The holder faces from the army toward the destination; every unit then receives the
			// same target point.
			t.rotation = Quaternion.LookRotation(pos - transform.position);
			
			foreach (var unit in Units)
			{
				unit.MoveTo(pos);
			}
		}
		

		private void DoChase()
		{
			// Stops the repeating call once the army or its target info is gone.
			if (Army == null || Army.TargetInfo == null)
			{
				CancelInvoke("DoChase");
				return;
			}

			
			// Prefers the live target's position and falls back to the stored target point.
			var targetPos = Army.TargetInfo.Target != null? Army.TargetInfo.Target.Position : Army.TargetInfo.TargetPos;
			var pos = new Vector3(targetPos.x, targetPos.y, targetPos.z);
			MoveTo(pos);
		}

		private void StartChaseTarget()
		{
			// Cancelling first keeps a single repeating DoChase, which runs at once and then every
			// 0.5 seconds.
			CancelInvoke("DoChase");
			InvokeRepeating("DoChase", 0, 0.5f);
		}
		
		public void OnChangeState(ArmyState toState)
		{
			foreach (var unit in Units)
			{
				unit.SetStateByArmy(toState);
			}

			if (toState == ArmyState.Chase)
			{
				StartChaseTarget();
			}
		}

		public string As;
		public ArmyData df;
		public RuntimeData rt;
		public string curTargetName;
		
		public void OnTakeDamage(int nDeadOfLogic, long attackerId)
		{
			// Units to remove = current count minus the logic size divided by the factor, rounded
			// up. With factor 5, 62 soldiers left and 20 units: 20 - ceil(12.4) = 7 die. The
			// result is never below zero.
			var reminderUnitCount = Units.Count - Mathf.CeilToInt(Army.RtData.Size / _visiualUnitFactor);
			reminderUnitCount = Mathf.Max(0, reminderUnitCount);
			// After Units.Shuffle, the first entries are told to die and dropped from the list.
			// OnSoliderDead then gets the logic death count and the side.
			Units.Shuffle();
			for (var i = 0; i < reminderUnitCount; ++i)
			{
				Units[i].SetStateByArmy(ArmyState.Die);
			}
			Units.RemoveRange(0, reminderUnitCount);
			Utility.SafePostEvent(OnSoliderDead, nDeadOfLogic, Army.Side);
		}

		public void OnEnterBattle()
		{
		}

		public void OnRelease()
		{
		}

		public void Bind(ArmyEntity army)
		{
			Army = army;
			// Bind must run before Start, since InitUnits and Update read Army.
			army.OnTakeDamage += OnTakeDamage;
			army.OnChangeState += OnChangeState;
			army.OnChangeAttackTarget += OnChangeAttackTarget;
			army.OnEnterBattle += OnEnterBattle;
			army.OnRelease += OnRelease;
			army.OnChangeChaseTarget += OnChangeChaseTarget;
			army.ImplRenderer = this;
			_currentHp = army.RtData.Size;
		}

		public void OnChangeChaseTarget()
		{
			StartChaseTarget();
		}

		public void OnChangeAttackTarget()
		{
			foreach (var unit in Units)
			{
				unit.OnChangeAttackTarget();
			}
		}

		public void ConsumeDead(long attackerId, BattleUnit u)
		{
		}
	}
}
