/*
 * Runs the downhill shooting fight. OnStart raises OpenShootingModelAction and deactivates the
 * main camera's object. It sets "Start" and "In Position" on every enemy and friend tree, turns
 * off PlayerTPSControl, activates SniperMode and looks up the camera tagged ActionCamera. Each
 * OnUpdate counts living enemies and turns AS_SniperKit's action camera on only when exactly one
 * is left. It returns Success once all enemies are dead and the action camera is disabled, after
 * ResetNormalState restores player control. Missing references or a missing action camera end in
 * Failure.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree.PreLogueSteps
{
    /// <summary>
    /// 下坡射击战斗流程
    /// </summary>
    [TaskCategory("Customization/PrelogueStep")]
    public class PvePrelogueStep26 : Action
    {
        public SharedGameObjectList EnemyList;
        public SharedGameObjectList FriendList;
        public static System.Action OpenShootingModelAction;
        public static System.Action CloseShootingModelAction;
        public SharedGameObject SniperMode;
        public SharedGameObject PlayerView;
        public SharedBool PlayerTPSControl;

        Camera actionCamera;
        GameObject normalCameraObject;
        
        public override void OnStart()
        {

            // If any shared variable is null, OnStart does nothing; actionCamera then stays null,
            // so the first OnUpdate fails.
            if (EnemyList == null || FriendList == null ||  SniperMode == null|| PlayerView == null || PlayerTPSControl == null)
                return;

            Utility.SafePostEvent(OpenShootingModelAction);

            // This must run before SetActive(false), because Camera.main finds only enabled
            // cameras.
            normalCameraObject = Camera.main.gameObject;
            normalCameraObject.SetActive(false);
            
            StartFight(EnemyList);
            StartFight(FriendList);

            PlayerTPSControl.Value = false;
            SniperMode.Value.SetActive(true);

            // FindWithTag finds only active objects; without one, control is restored here and
            // actionCamera stays null, so OnUpdate fails and calls ResetNormalState again.
            GameObject actionCameraObject = GameObject.FindWithTag("ActionCamera");
            if(actionCameraObject == null)
            {
                ResetNormalState();
                return;
            }
                

            actionCamera = actionCameraObject.GetComponent<Camera>();
        }


        /// <summary>
        /// 通过激活行为树开始战斗
        /// </summary>
        /// <param name="list"></param>
        private void StartFight(SharedGameObjectList list)
        {
            // Each entry must be a non-null GameObject; entries without a Behavior component are
            // skipped.
            for (int i = 0, count = list.Value.Count; i < count; i++)
            {
                GameObject enemy = list.Value[i];
                Behavior enemyHebavior = enemy.GetComponent<Behavior>();
                if (enemyHebavior != null)
                {
                    enemyHebavior.SetVariableValue("Start", true);
                    enemyHebavior.SetVariableValue("In Position", true);
                }
            }
        }

        // 恢复正常状态：退出战斗摄像机的相关组件状态
        private void ResetNormalState()
        {
            // PlayerTPSControl is checked here because this method is also reached from OnUpdate's
            // failure path, where that variable may be null.
            if (PlayerTPSControl != null)
            {
                //打开玩家控制组件
                PlayerTPSControl.Value = true;
            }
            // Posted every time this method runs, so listeners may receive the close event more
            // than once.
            Utility.SafePostEvent(CloseShootingModelAction);
        }

        public override TaskStatus OnUpdate()
        {
            if(EnemyList == null || FriendList == null ||  SniperMode == null|| PlayerView == null || PlayerTPSControl == null || actionCamera == null)
            {
                ResetNormalState();
                return TaskStatus.Failure;
            }
            //暂时只计算所有敌人都死亡的情况
            bool dead = true;
            int alive = 0;
            for (int i = 0, count = EnemyList.Value.Count; i < count; i++)
            {
                GameObject enemy = EnemyList.Value[i];
                CharacterHealth enemyHealth = enemy.GetComponent<CharacterHealth>();
                if (enemyHealth != null && enemyHealth.IsAlive())
                {
                    dead = false;
                    alive ++;
                }
            }

            // One survivor enables the action camera for the final kill; zero or two or more
            // survivors disable it. The flag is static and therefore global.
            if(alive == 1)
            {
                AS_SniperKit.UseActionCamera = true;
            }
            else
            {
                AS_SniperKit.UseActionCamera = false;
            }

            // Also waiting for the action camera to be disabled lets the final kill shot finish
            // before control returns.
            if(dead && !actionCamera.enabled)
            {
                ResetNormalState();
                return TaskStatus.Success;
            }

            return TaskStatus.Running;
        }

 
    }
}
