/*
 * Places and moves a march's army marker between MarchInfo.From and To, based on server time, with
 * linear DOTween moves. The marker stops AttackFrom short of To, and that distance depends on the
 * march action. In the battle state it turns on its ProjectileLauncher, and as the launcher's
 * ILauncherOwner it supplies the target point, projectile speed, aim state and id. ShowExpedition
 * is the entry point; it clears any earlier tween and launcher activity before laying out the new
 * march and its MarchLine.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.ModelView.World;
using Assets.CustomAssets.Scripts.View.PvpBattle;
using Com.Albetro.Cod.Protocol;
using DG.Tweening;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
    using MarchState = Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg.Types.MarchState;
    public class MarchArmy : ViewBase<MarchArmyModelView>,ILauncherOwner
    {
        private ProjectileLauncher _launcher;
        [HideInInspector]
        public Transform MarchLine;
        private Animator _animator;
        /// <summary>
        /// Projectile speed returned through ProjectileSpeed.
        /// </summary>
        float _pSpeed = 30;
        /// <summary>
        /// Distance from MarchInfo.To where the army stops. UpdateEndPositionOffset resets it for
        /// every march.
        /// </summary>
        private float AttackFrom = 1.5f;
        
        
        protected override void Awake()
        {
            base.Awake();
            _animator = GetComponent<Animator>();
            _launcher = GetComponent<ProjectileLauncher>();
            // Hands this view to the launcher, which takes it as an ILauncherOwner.
            _launcher.Init(this,2.5f,3);
        }

        void OnEnable()
        {
            
        }

        void OnDisable()
        {
            
        }

        void Start()
        {
           _animator.SetFloat("Speed",1.0f);
        }
        

        public void ShowExpedition(MarchInfo info)
        {
            // Stops the tween and launcher left over from a previous march before the new info is
            // applied.
            Cleanup();
            ModelView.MarchInfo = info;

            // Must follow the MarchInfo assignment, because it reads that info's ActionType.
            UpdateEndPositionOffset();
            var v = info.To - info.From;
            // Server times are in milliseconds and are turned into seconds here. Clamping the
            // current time to the end keeps the fraction at 1 or below.
            var curT = Utility.GetServerTime()/1000.0;
            var startT = info.StartTime/1000.0;
            var endT = info.EndTime/1000.0;
            if (curT > endT) curT = endT;
            // Linear interpolation by elapsed time. With start 100 s, end 200 s and now 150 s, the
            // army is placed halfway along From→To.
            transform.position = info.From + v * (float) (curT - startT) / (float) (endT - startT);
            transform.forward = v;
            if (info.State == MarchState.GoOut)
            {
              
                // If the army is already within AttackFrom of the target, it stays where it is and
                // no tween or OnReachTarget follows.
                if ((info.To - transform.position).magnitude >= AttackFrom)
                {
                    var duration = (float) (endT - curT);
                    // Covers the remaining time to a point AttackFrom short of To, along the march
                    // direction.
                    transform.DOMove(info.To -transform.forward*AttackFrom, duration).SetEase(Ease.Linear)
                        .OnComplete(OnReachTarget);
                    
                }
            }
            else if (info.State == MarchState.MarchBattle)
            {
                //到达战斗范围了
                transform.position = info.To - v.normalized*AttackFrom;
                // Battle is already under way, so firing starts at once without any movement.
                DoAttack();
          
            }
            else
            {
                Cleanup();
                _animator.SetFloat("Speed", 1.0f);
                // Any other state, such as returning, moves all the way to To. An army that would
                // start inside AttackFrom of From is first pushed out to that distance.
                if ((info.From - transform.position).magnitude < AttackFrom)
                {
                    transform.position = info.From + v.normalized * AttackFrom;
                }
       
                var duration = (float) (endT - curT);
                transform.DOMove(info.To, duration).SetEase(Ease.Linear).OnComplete(OnReachTarget);
            }
            
            // MarchLine is hidden from the Inspector and must be assigned in code before this
            // call.
            MarchLine.GetComponent<MarchLine>().Show(info);
            
        }
        /// <summary>
        /// Player targets use 1.5, Monster and ResourceField use 0.5, and every other action stops
        /// right at To.
        /// </summary>
        private void UpdateEndPositionOffset()
        {
            var act = ModelView.MarchInfo.ActionType;
            if (act == MarchAction.Player)
            {
                AttackFrom = 1.5f;
            }
            else if (act == MarchAction.Monster || act == MarchAction.ResourceField)
            {
                AttackFrom = 0.5f;
            }
            else
            {
                AttackFrom = 0 ;
            }
        }


        /// <summary>
        /// Outgoing Collect or Station marches and every returning march drop Interest when the
        /// tween ends. Other outgoing marches keep it.
        /// </summary>
        void OnReachTarget()
        {
            // 行军时间到期 避免暂时的客户端时钟与服务器时间不同导致的行军流程结束但界面还显示的情景
            var info = ModelView.MarchInfo;
            if (info.State == MarchState.GoOut)
            {
                if (info.ActionType == MarchAction.Collect || info.ActionType == MarchAction.Station)
                {
                    info.Interest = false;
                }
            }
            else if(info.State == MarchState.GoBack)
            {
                info.Interest = false;
            }
        }


        /// <summary>
        /// Stops launcher activity, both its coroutines and this view's, and kills any transform
        /// tween.
        /// </summary>
        public void Cleanup()
        {
            _launcher.Activate(false);
            _launcher.StopAllCoroutines();
            StopAllCoroutines();

            transform.DOKill();
        }

        void DoAttack()
        {
           
            // The launcher is only switched on while the army is active in the scene.
            if (gameObject.activeSelf && gameObject.activeInHierarchy)
            {
                _launcher.Activate(true);
            }
         
        }


        /// <summary>
        /// The spread around To is ±1.5 on x and z for Player targets, matching their 1.5
        /// stand-off, and ±0.5 for the rest.
        /// </summary>
        public Vector3 GetTarget()
        {
            var pos = ModelView.MarchInfo.To;
            if (ModelView.MarchInfo.ActionType == MarchAction.Player)
            {
                pos.x += Random.Range(-1.5f,1.5f);
                pos.z += Random.Range(-1.5f,1.5f);
            }
            else
            {
                pos.x += Random.Range(-0.5f,0.5f);
                pos.z += Random.Range(-0.5f,0.5f);
            }
            return pos;
        }

        public float ProjectileSpeed
        {
            get { return _pSpeed;}
        }

        public bool IsAimed()
        {
            // The launcher should aim only while the march is in battle.
            return ModelView.MarchInfo.State == MarchState.MarchBattle;
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
        }

        public void OnHitCallback(long attackerId)
        {
            
        }

        public long Id()
        {
            return ModelView.MarchInfo.UUID;
        }
    }
}
