/*
 * Turns mouse or touch input into static order events for the heroes. Each frame, while the
 * attached behavior tree's PlayerFollowInput flag is set and no grenade aim is active, a held
 * press raycasts into the scene. It posts AttackEvent for an enemy collider, or MoveEvent for a
 * terrain point. Grenade aiming is driven through the three static grenade actions, which this
 * component handles only while enabled. On the end action it raycasts again, clamps the throw
 * distance from the tree's LeadingHero and posts UnitSkillEvent with GrenadeTargetGameObject. The
 * events are static, so listeners hear orders from every OrderManager instance.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.ModelView.Enemy;
using Assets.CustomAssets.Scripts.ModelView.Hero;
using Assets.CustomAssets.Scripts.Foundation._3rdExt.mobile_touch_camera;

namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    public class OrderManager : MonoBehaviour
    {
        // the touch event
        public static System.Action<Vector3> MoveEvent;
        // 普通攻击
        public static System.Action<GameObject> AttackEvent;
        public static System.Action<Trigger> TriggerEvent;

        // 释放英雄技能
        public static System.Action<Skill, GameObject> UnitSkillEvent;
        // 释放位置技能
        public static System.Action<Skill, Vector3> PositionSkillEvent;
        // 英雄一般技能
        public static System.Action<Skill> SkillEvent;
        // 英雄一般技能完成
        public static System.Action<Skill> SkillEndEvent;

        /// <summary>
        /// Moved to the clamped throw point and passed as the target of UnitSkillEvent; it must be
        /// assigned, since OnGrenadeEndUseAction writes its position.
        /// </summary>
        [SerializeField]
        public GameObject GrenadeTargetGameObject = null;

        /// <summary>
        /// Throw limits in world units, measured from the leading hero. A point closer than
        /// MinGrenadeRange is pushed out to it, and one farther than MaxGrenadeRange is pulled in
        /// to it. A click within NotThrowRange of the hero throws nothing.
        /// </summary>
        public float MaxGrenadeRange = 15f;
        public float MinGrenadeRange = 5f;
        public float NotThrowRange = 1.5f;
        /// <summary>
        /// 手榴弹使用中
        /// </summary>
        public static System.Action GrenadeStartUseAction = null;
        /// <summary>
        /// 手雷使用完毕
        /// </summary>
        public static System.Action GrenadeEndUseAction = null;
        /// <summary>
        /// 手雷被取消掉了
        /// </summary>
        public static System.Action GrenadeDontUseAction = null;

        /// <summary>
        /// True from GrenadeStartUseAction until the end or cancel action; while set, Update issues
        /// no move or attack orders.
        /// </summary>
        private bool _isGrenadeUsing = false;

        private SharedBool _playerFollowInput = null;

        /// <summary>
        /// Latch set after a move order and cleared by the next press, so a held press yields one
        /// MoveEvent. An attack is still posted every frame the press stays on an enemy.
        /// </summary>
        private bool _isMoving = false;

        private string _terrainLayerName = "TerrainLayers";
        private string _aimLayerName = "CharacterCollider";

        protected void Update()
        {
            // The tree is fetched every frame; without one the follow check is skipped and input
            // is always processed.
            BehaviorDesigner.Runtime.BehaviorTree tree = GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
            if (tree != null)
            {
               _playerFollowInput = (SharedBool)tree.GetVariable("PlayerFollowInput");
                //跟随状态不执行任何命令
                if (!_playerFollowInput.Value)
                    return;
            }

            //Test 手动控制释放大招
            //触碰触屏的时候也会执行两次
            if (Input.GetKeyDown(KeyCode.G))
            {
                Utility.SafePostEvent(PositionSkillEvent, new Skill(), Input.mousePosition);
            }
            // Clearing the latch on a new press, before the hold check below, lets that same frame
            // issue a fresh move.
            if (_isMoving && Input.GetMouseButtonDown(0))
            {
                _isMoving = false;
            }

            if (Input.GetMouseButton(0) && UguiFingersHoldDefine.NotPointerOverUi() && !_isGrenadeUsing)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Vector3 _terrainPosition = Vector3.zero;
                bool _ismove = false;
                bool _ishit = false;
                //攻击的层级不冲突,所以行为要分开
                RaycastHit[] _result = Physics.RaycastAll(ray);
                for (int i = 0; i < _result.Length; i++)
                {
                    //点击地区
                    if (_result[i].transform.gameObject.layer == LayerMask.NameToLayer(_aimLayerName))
                    {
                        Utility.SafePostEvent(AttackEvent, _result[i].transform.gameObject.GetComponentInParent<EnemyModelView>().AimTarget);
                        PlayActionAudion("mantalk_0",1,9,0.3f);
                        _ishit = true;
                        break;
                    }
                    else if (_result[i].transform.gameObject.layer == LayerMask.NameToLayer(_terrainLayerName) && !_isMoving)
                    {
                        _ismove = true;
                        // With several terrain hits, the last one in the array sets the
                        // destination.
                        _terrainPosition = _result[i].point;
                    }
                }

                if (!_ishit && _ismove)
                {
                    _isMoving = true;
                    //英雄跑动
                    Utility.SafePostEvent(MoveEvent, _terrainPosition);
                    PlayActionAudion("mantalk_0", 1, 9, 0.3f);
                }
            }
        }

        /// <summary>
        /// Subscribing on enable and removing on disable keeps the static delegates from calling a
        /// disabled or destroyed instance.
        /// </summary>
        protected void OnEnable()
        {
            GrenadeStartUseAction += OnGrenadeStartUseAction;
            GrenadeEndUseAction += OnGrenadeEndUseAction;
            GrenadeDontUseAction += OnGrenadeDontUseAction;
        }
        protected void OnDisable()
        {
            GrenadeStartUseAction -= OnGrenadeStartUseAction;
            GrenadeEndUseAction -= OnGrenadeEndUseAction;
            GrenadeDontUseAction -= OnGrenadeDontUseAction;
        }
        /// <summary>
        /// 开始使用手雷
        /// </summary>
        private void OnGrenadeStartUseAction()
        {
            _isGrenadeUsing = true;
        }

        /// <summary>
        /// 取消使用手雷
        /// </summary>
        private void OnGrenadeDontUseAction()
        {
            _isGrenadeUsing = false;
        }

        /// <summary>
        /// 结束使用手雷
        /// </summary>
        private void OnGrenadeEndUseAction()
        {
            _isGrenadeUsing = false;

            // Aims at whatever is under the pointer at the moment the end action fires.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                GameObject _heroGameObject = this.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().GetVariable("LeadingHero").GetValue() as GameObject;
                float _herodistance = Vector3.Distance(_heroGameObject.transform.position, hit.point);
                // With the defaults and the hero at the origin, a hit 1 unit away throws nothing.
                // A hit 3 away puts the target 5 away on the same line, and a hit 20 away puts it
                // 15 away.
                if (_herodistance > NotThrowRange)
                {
                    GrenadeTargetGameObject.transform.position = SetGrenadeRange(_heroGameObject.transform.position, hit.point);
                    Utility.SafePostEvent(UnitSkillEvent, new Skill(), GrenadeTargetGameObject);
                }
            }
        }

        /// <summary>
        /// Clamps the distance from startPos to endPos into the range MinGrenadeRange to
        /// MaxGrenadeRange and keeps the direction; in-range points are returned unchanged.
        /// </summary>
        private Vector3 SetGrenadeRange(Vector3 startPos,Vector3 endPos)
        {
            Vector3 _direction =  Vector3.Normalize(endPos - startPos);
            float _distance = Vector3.Distance(startPos, endPos);
            if (_distance <= MinGrenadeRange)
            {
                return startPos + MinGrenadeRange * _direction;
            }
            else if(MinGrenadeRange < _distance && _distance <= MaxGrenadeRange)
            {
                return endPos;
            }
            else if(_distance > MaxGrenadeRange)
            {
                return startPos + MaxGrenadeRange * _direction;
            }
            else {
                return endPos;
            }
        }

        /// <summary>
        /// Plays a numbered clip with a chance of about playRange. The int Random.Range(1, 100)
        /// gives 1 to 99, so with 0.3 the sound plays on 1 to 29, which is 29 of 99 draws. The
        /// suffix uses the exclusive-max overload, so min 1 and max 9 append 1 to 8.
        /// </summary>
        private void PlayActionAudion(string AudioBaseName,int minIndex,int maxIndex,float playRange = 0.3f)
        {
            var rate = UnityEngine.Random.Range(1, 100) * 1f / 100f;
            if (rate < playRange)
            {
                SoundManager.PlayAudioEffect(AudioBaseName + UnityEngine.Random.Range(minIndex, maxIndex));
            }
        }

        /// <summary>
        /// Posts to the same MoveEvent subscribers without any input handling; it leaves the move
        /// latch untouched.
        /// </summary>
        public static void PostMoveAction(Vector3 destination)
        {
            Utility.SafePostEvent(MoveEvent, destination);
        }
    }
}
