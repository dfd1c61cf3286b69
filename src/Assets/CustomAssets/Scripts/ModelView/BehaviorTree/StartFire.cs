/*
 * Behavior tree action that has a shared object list, ObjList, set in the editor; its start step
 * only runs the base class start.
 */
using System;
using Assets.CustomAssets.Scripts.ModelView.Bullet;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    [TaskCategory("Customization")]
    public class StartFire : BehaviorDesigner.Runtime.Tasks.Action
    {
        [SerializeField]
        protected BehaviorDesigner.Runtime.SharedGameObjectList ObjList;
        public override void OnStart()
        {
            base.OnStart();
        }
    }
}
