/*
 * Drives one rendered unit of an army in a PvP battle. A state machine is built in Awake and
 * filled in Start, and SetStateByArmy maps the army's state onto it as idle, chase, fight or die.
 * SetOwner must run before the unit moves or fires. It links the unit to its ArmyNode, sets the
 * agent speed, sets up the ProjectileLauncher with this unit as owner and spawns the follow arrow.
 * While fighting, the unit turns toward a randomly chosen unit of the target army. The launcher
 * calls back IsAimed, GetTarget, ProjectileSpeed, Id and OnHitCallback to fire and to report hits.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.View.PvpBattle.States;
using BattleLogic.StateMachine;
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using BattleLogic.Model;

namespace Assets.CustomAssets.Scripts.View.PvpBattle.Entities
{
    public class BattleUnit : MonoBehaviour, ILauncherOwner
    {
        /// <summary>
        /// This is static, so one dictionary is shared by every BattleUnit.
        /// </summary>
        public static readonly Dictionary<string, Material> ModelMaterialDic = new Dictionary<string, Material>();

        [SerializeField] public Transform BodyPos;

        [SerializeField] protected string BarName = "PvpCampUi";
        /// <summary>
        /// SetOwner uses the offsets to place the follow arrow relative to the unit and the scales
        /// to size it; the arrow's z scale stays at 1.
        /// </summary>
        [SerializeField] protected float BarXOffset = 0f;
        [SerializeField] protected float BarYOffset = 2.5f;
        [SerializeField] protected float BarZOffset = 0f;
        [SerializeField] protected float BarXScale = 1f;
        [SerializeField] protected float BarYScale = 1f;

        [SerializeField] public Color RedCampColor = Color.red;
        [SerializeField] public Color BlueCampColor = Color.blue;

        private ProjectileLauncher _pLauncher;
        public NavMeshAgent NavMeshAgent;

        private ArmyNode _armyNode;
        private ArmyNode _targetNode;
        private BattleUnit _curTargetUnit;

        private GameObject _battleArrow;

        public Animator Animator { get; private set; }

        [HideInInspector]
        public Vector3 PosInFormation { get; private set; }

        public StateMachine<BattleUnit> Fsm { get; private set; }

        private void Awake()
        {
            Animator = GetComponent<Animator>();
            NavMeshAgent = GetComponent<NavMeshAgent>();

            _pLauncher = GetComponent<ProjectileLauncher>();
            // The machine exists from Awake but has no states until Start registers them.
            Fsm = new StateMachine<BattleUnit>(this);
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
            if (_battleArrow != null)
            {
                Destroy(_battleArrow);
            }
        }

        private void Start()
        {
            // Idle, Chase and Fight are given "*" as their transferable list, while Die is
            // registered without one.
            Fsm.Register(BattleUnitState.Idle.ToString(), new UnitIdleState()
            {
                TransferableStates = new List<string>() { "*" }
            });
            Fsm.Register(BattleUnitState.Chase.ToString(), new UnitChaseState()
            {
                TransferableStates = new List<string>() { "*" }
            });
            Fsm.Register(BattleUnitState.Fight.ToString(), new UnitFightState()
            {
                TransferableStates = new List<string>() { "*" }
            });
            Fsm.Register(BattleUnitState.Die.ToString(), new UnitDieState());
        }

        private void Update()
        {
            Fsm.Update(Time.deltaTime);

            // The animator's Speed comes from the agent's actual velocity, and StopMove zeroes
            // that velocity so the value drops at once.
            Animator.SetFloat("Speed", NavMeshAgent.velocity.magnitude);
        }

        public void SetOwner(ArmyNode an, Vector3 formationPos)
        {
            _armyNode = an;
            PosInFormation = formationPos;

            // Speed and cooldown come from the army's data, so every unit of one army moves and
            // fires alike.
            NavMeshAgent.speed = an.Army.Data.Speed;

            // Cd is divided by 1000, so a Cd of 1500 gives a 1.5-second cooldown, which the
            // launcher counts down with Time.deltaTime.
            _pLauncher.Init(this, an.Army.Data.Cd / 1000f);

            FollowParam param = new FollowParam();
            param.Target = gameObject;
            // Arrow1 marks units whose side belongs to the local player, checked for red and blue
            // separately; every other unit gets Arrow2.
            if (an.Army.Context.Service.BattleManager.RedPlayer.Uid == NoObjSingleton<PlayerData>.Instance.Id &&
                an.Army.Side == BattleSide.Red)
            {
                param.uiViewName = "Battle_Arrow1";
            }
            else if (an.Army.Context.Service.BattleManager.BluePlayer.Uid == NoObjSingleton<PlayerData>.Instance.Id &&
                     an.Army.Side == BattleSide.Blue)
            {
                param.uiViewName = "Battle_Arrow1";
            }
            else
            {
                param.uiViewName = "Battle_Arrow2";
            }
            param.FollowCamera = Camera.main;
            param.Offset = new Vector3(BarXOffset, BarYOffset, BarZOffset);

            // OnDisable destroys this arrow, so it goes away with the unit.
            _battleArrow = SceneUIManager.Instance.AddFollowUI(param);
            _battleArrow.transform.localScale = new Vector3(BarXScale, BarYScale, 1);

        }

        public void StartMove()
        {
            NavMeshAgent.isStopped = false;
        }

        public void StopMove()
        {
            NavMeshAgent.isStopped = true;
            NavMeshAgent.velocity = Vector3.zero;
        }

        public void MoveTo(Vector3 centerPos)
        {
            // The destination is the formation slot taken from the holder's local space. A holder
            // at (10,0,0) with no rotation and a slot of (1,0,-2) give (11,0,-2).
            var formationHolder = _armyNode.TargetPosHolder.transform;

            NavMeshAgent.SetDestination(formationHolder.TransformPoint(PosInFormation));
        }

        public void SetStateByArmy(ArmyState state)
        {
            // Each army state is mapped to the unit state of the same name; any other value leaves
            // the state as it is.
            switch (state)
            {
                case ArmyState.Chase:
                    Fsm.ChangeState(BattleUnitState.Chase.ToString(), string.Empty);
                    break;
                case ArmyState.Die:
                    Fsm.ChangeState(BattleUnitState.Die.ToString(), string.Empty);
                    break;
                case ArmyState.Idle:
                    Fsm.ChangeState(BattleUnitState.Idle.ToString(), string.Empty);
                    break;
                case ArmyState.Fight:
                    // The target node is refreshed before entering Fight so that GetTargetUnit has
                    // the current enemy army.
                    _targetNode = _armyNode.Army.TargetInfo.Target.ImplRenderer as ArmyNode;
                    Fsm.ChangeState(BattleUnitState.Fight.ToString(), string.Empty);
                    break;
                default:
                    break;
            }
        }

        private Coroutine _curAwCoroutine;

        public void ActivateWeapon(bool isActive)
        {
            if (isActive)
            {
                // A pending delayed activation is stopped so that repeated calls do not stack.
                if (_curAwCoroutine != null)
                {
                    StopCoroutine(_curAwCoroutine);
                }
                _curAwCoroutine = StartCoroutine(_DoActivateWeapon());
            }
            else
            {
                if (_curAwCoroutine != null)
                {
                    StopCoroutine(_curAwCoroutine);
                }
                _pLauncher.Activate(false);
                // Stopping all launcher coroutines ends its firing loop.
                _pLauncher.StopAllCoroutines();
            }
        }

        public void OnChangeAttackTarget()
        {
            _targetNode = _armyNode.Army.TargetInfo.Target.ImplRenderer as ArmyNode;
        }

        public BattleUnit GetTargetUnit()
        {
            if (_targetNode == null || _targetNode.Army.IsDead)
            {
                return null;
            }
            // A unit is picked at random once and then kept. Random.Range with ints excludes the
            // upper bound, so indices run from 0 to count-1. With an empty Units collection, index
            // 0 is out of range.
            if (_curTargetUnit == null)
            {
                int count = _targetNode.Units.Count;
                _curTargetUnit = _targetNode.Units[Random.Range(0, count)];
            }
            return _curTargetUnit;
        }

        public void AimToTarget()
        {
            BattleUnit bu = GetTargetUnit();
            if (bu == null)
            {
                return;
            }

            // Once the unit is within 5 degrees of the target, it does not turn.
            if (IsAimed())
            {
                return;
            }

            Quaternion qTo = Quaternion.LookRotation(bu.transform.position - transform.position);
            // The Lerp factor scales with frame time. For an angularSpeed of 120 and a 0.02-second
            // frame it is 0.02*360/120 = 0.06, and Lerp clamps it at 1.
            transform.rotation = Quaternion.Lerp(transform.rotation, qTo, Time.deltaTime * 360 / (NavMeshAgent.angularSpeed % 360));
        }

        private IEnumerator _DoActivateWeapon()
        {
            // A random delay of 0 to 0.4 seconds staggers when the units of an army start firing.
            float delay = Random.Range(0f, 0.4f);
            yield return new WaitForSeconds(delay);
            _pLauncher.Activate(true);
        }

        public void Cleanup()
        {
            GameObject.Destroy(gameObject);
        }

        public Vector3 GetTarget()
        {
            // Picks a point on a ring 70 to 100 percent of the target agent's radius around its
            // body position, raised by up to half the agent's height. The launcher calls this only
            // after IsAimed succeeds, which needs the target unit to be set.
            var v = _curTargetUnit.BodyPos.position;
            float r = Random.Range(0f, 360f);
            float rate = Random.Range(0.7f, 1f);
            float R = rate * _curTargetUnit.NavMeshAgent.radius;
            v.x = v.x + R * Mathf.Cos(r);
            v.z = v.z + R * Mathf.Sin(r);
            v.y = v.y + Random.Range(0f, 0.5f*_curTargetUnit.NavMeshAgent.height);
            return v;
        }

        public float ProjectileSpeed
        {
            get
            {
                return _armyNode.Army.Data.PSpeed;
            }
        }

        public bool IsAimed()
        {
            if (_curTargetUnit == null)
            {
                return false;
            }

            Vector3 _target = _curTargetUnit.transform.position - transform.position;
            float angle = Vector3.Angle(transform.forward, _target);
            if (Mathf.Abs(angle) < 5f)
            {
                return true;
            }
            return false;
        }

        public void OnHitCallback(long attackerId)
        {
            // Hands the attacker's army id and this unit to the army node.
            _armyNode.ConsumeDead(attackerId, this);
        }

        public long Id()
        {
            // Every unit of an army reports the army's id.
            return _armyNode.Army.ArmyId;
        }
    }
}
