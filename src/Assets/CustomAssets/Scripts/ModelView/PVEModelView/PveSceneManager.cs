/*
 * Tracks the hero count and battle state of a PVE scene. It re-evaluates the main mission goals in
 * BattleData when a hero dies, when the battle completes, or when HasSomeThingChanged is invoked.
 * Each unfinished goal is routed by its TargetInfoType to an evaluator, and the boolean result
 * goes to ConditionManager for the scene. Every evaluator returns false while BattleData.IsPass is
 * false, so goals can only be reached after a passed battle. Heroes register through
 * HeroModelView.InitHeroModelViewAction, and SetData resets the counts from BattleData.HeroData.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView.Hero;
using System;
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime;
using Assets.CustomAssets.Scripts.ModelView.BehaviorTree;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Opsive.ThirdPersonController;

namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    public class PveSceneManager : Singleton<PveSceneManager>
    {
        //场景Id
        public int SceneId;
        //初始化是英雄个数
        public int HeroMaxNum;
        //英雄当前个数
        public int HeroCurrentNum;
        //目标数据字典
        public Dictionary<int, HeroModelView> HeroModelList = new Dictionary<int, HeroModelView>();

        public static Action HasSomeThingChanged;
        //关卡是否正在进行
        public bool IsFighting = false;
        /// <summary>
        /// Clears HeroModelList, so it belongs before heroes register. It makes HeroCurrentNum
        /// equal to HeroMaxNum, and OnAlliesSurvival counts losses as their difference.
        /// </summary>
        public void SetData()
        {
            HeroModelList.Clear();
            SceneId = BattleData.Instance.SceneId;
            HeroMaxNum = BattleData.Instance.HeroData.Count;
            HeroCurrentNum = HeroMaxNum;
            IsFighting = true;
        }
        /// <summary>
        /// Each subscription here is removed in OnDisable, which also runs the base class's
        /// OnDisable.
        /// </summary>
        protected void OnEnable()
        {
            HasSomeThingChanged += CheckConditionIsFinish;
            HeroModelView.HeroDeathAction += OnHeroDeath;
            PveCompleteAction.PveCompleteEvent += OnPveCompleteEvent;
            HeroModelView.InitHeroModelViewAction += InitHeroPrefab;
        }
        
         
        protected override void OnDisable()
        {
            base.OnDisable();
            HasSomeThingChanged -= CheckConditionIsFinish;
            HeroModelView.HeroDeathAction -= OnHeroDeath;
            PveCompleteAction.PveCompleteEvent -= OnPveCompleteEvent;
            HeroModelView.InitHeroModelViewAction -= InitHeroPrefab;
        }

        //添加英雄数据
        private void InitHeroPrefab(int heroId, HeroModelView heroModelView)
        {
            // A duplicate id keeps the first registered view. Once the list size equals the hero
            // count in BattleData, InitHeroData runs.
            if (!HeroModelList.ContainsKey(heroId))
            {
                HeroModelList.Add(heroId, heroModelView);
            }
            if(HeroModelList.Count == BattleData.Instance.HeroData.Count)
            {
                InitHeroData();
            }
        }

        private void InitHeroData()
        {

        }

        private void CheckConditionIsFinish()
        {
            //目标数据字典，将会一个一个的检测一遍
            foreach (var temp in BattleData.Instance.MainMissionData)
            {
                bool isReach = false;
                // Goals already marked finished are neither evaluated nor reported again.
                if (temp.Value.IsFinish == true)
                    continue;
                // A type without a case leaves isReach false, and that false is still reported.
                switch (temp.Value.TargetInfoType)
                {
                    case TargetInfoType.CompleteMission:
                        isReach = OnCompleteMission(temp.Value);
                        break;
                    case TargetInfoType.AlliesSurvival:
                        isReach = OnAlliesSurvival(temp.Value);
                        break;
                    case TargetInfoType.MissionTime:
                        isReach = OnMissionTime(temp.Value);
                        break;
                    case TargetInfoType.ProtectUnit:
                        isReach = OnProtectUnit(temp.Value);
                        break;
                    case TargetInfoType.KillUnit:
                        isReach = OnKillUnit(temp.Value);
                        break;
                }
                Singleton<ConditionManager>.Instance.SetTargetInfo(BattleData.Instance.SceneId, temp.Value.TargetInfoId, isReach);
            }
            // The lists are cleared after the loop, so the protect and kill evaluators still see
            // them during this pass.
            if (BattleData.Instance.IsPass)
            {
                //切换场景的时候一定要清一下数据
                BattleData.Instance.ProtectObjData.Clear();
                BattleData.Instance.KillObjData.Clear();
            }
        }
        //通关完成
        private bool OnCompleteMission(TargetInfo target)
        {
            return BattleData.Instance.IsPass;
        }
        //时间是否小于
        private bool OnMissionTime(TargetInfo target)
        {
            if (!BattleData.Instance.IsPass)
                return false;
            // Param1 is a time limit compared with BattleTotalTime, and a tie counts as reached.
            // For example, Param1 120 is reached with a total of 95 but not with a total of 121.
            if (target.Param1 >= BattleData.Instance.BattleTotalTime)
                return true;
            return false;
        }
        //存活几个英雄
        private bool OnAlliesSurvival(TargetInfo target)
        {
            if (!BattleData.Instance.IsPass)
                return false;
            // Compares lost heroes, not survivors. With HeroMaxNum 4 and HeroCurrentNum 3 one hero
            // is lost, so a Param1 of 1 or more reaches the goal.
            if (target.Param1 >= HeroMaxNum - HeroCurrentNum)
                return true;
            return false;
        }
        //保护目标不死
        private bool OnProtectUnit(TargetInfo target)
        {
            if (!BattleData.Instance.IsPass)
                return false;
            // Param1 is the Unit.Id to protect, and a value of zero or below never reaches. The
            // first non-destroyed object with that Id whose health ratio meets the threshold
            // satisfies the goal, whatever other objects with the same Id hold.
            if (target.Param1 > 0)
            {
                //切换场景的时候一定要清一下数据
                foreach (GameObject temp in BattleData.Instance.ProtectObjData)
                {
                    if (temp == null)
                        continue;
                    Unit u = temp.GetComponent<Unit>();
                    if (u != null && u.Id == target.Param1)//野蛮模式
                    {
                        Health health = temp.GetComponent<Health>();
                        // Param2 is a percentage scaled by 100000, so 50000 means half health.
                        if (health != null && health.CurrentHealth / health.MaxHealth >= (float)target.Param2 / 100000)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        //杀死目标好多个
        private bool OnKillUnit(TargetInfo target)
        {
            if (!BattleData.Instance.IsPass)
                return false;
            // Counts dead objects whose Unit.Id equals Param1 and reaches once the count hits
            // Param2; for example, Param2 3 needs three dead matches. At least one dead match is
            // needed even when Param2 is zero or below.
            if (target.Param1 > 0)
            {
                int num = 0;
                //切换场景的时候一定要清一下数据
                foreach (GameObject temp in BattleData.Instance.KillObjData)
                {
                    if (temp == null)
                        continue;
                    Unit u = temp.GetComponent<Unit>();
                    if (u != null && u.Id == target.Param1)//野蛮模式
                    {
                        Health health = temp.GetComponent<Health>();
                        if (!health.IsAlive())
                        {
                            num = num + 1;
                            if (num >= target.Param2)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        //英雄死亡
        private void OnHeroDeath(HeroModelView heroModelView)
        {
            // Decremented before the re-check, so OnAlliesSurvival sees the new loss count.
            HeroCurrentNum -= 1;
            CheckConditionIsFinish();
        }

        //战斗结果
        private void OnPveCompleteEvent(int sceneId,bool isPass)
        {
            // IsPass is stored first because every evaluator reads it; IsFighting is cleared only
            // after the final check.
            BattleData.Instance.IsPass = isPass;
            CheckConditionIsFinish();
            IsFighting = false;
        }

    }
}
