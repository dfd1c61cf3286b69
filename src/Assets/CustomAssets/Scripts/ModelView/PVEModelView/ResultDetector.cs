/*
 * Decides win or loss for one set of missions and one team by listening to static mission and team
 * events. It posts WinEvent when every one of its missions is Reached, and LoseEvent when any of
 * its missions fails or its team falls. Events about other missions or teams are ignored. Init
 * must run before such events arrive, since the handlers read Missions and Team.
 */
using BehaviorDesigner.Runtime;
using System;
using System.Linq;
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;

namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    public class ResultDetector : MonoBehaviour
    {
        public static System.Action<ResultDetector> WinEvent;
        public static System.Action<ResultDetector> LoseEvent;
        
        protected Mission[] Missions;
        protected Team Team;

        public virtual void Init(Mission[] missions, Team team)
        {
            // An empty mission array is rejected as well, since the All check would then be true
            // for any completion.
            if (missions == null || missions.Length == 0 || team == null)
                throw new System.ArgumentNullException();
            
            Missions = missions;
            this.Team = team;
        }
        
        protected virtual void OnEnable()
        {
            Mission.TargetCompleteEvent += OnTargetCompleteEvent;
            Mission.TargetFailedEvent += OnTargetFailedEvent;
            Team.FallEvent += OnFallEvent;
        }

        protected virtual void OnDisable()
        {
            Mission.TargetCompleteEvent -= OnTargetCompleteEvent;
            Mission.TargetFailedEvent -= OnTargetFailedEvent;
            Team.FallEvent -= OnFallEvent;
        }
        
        protected virtual void OnTargetCompleteEvent(Mission mission)
        {
            if (!Missions.Contains(mission))
                return;
            if (Missions.All(t => t.Reached == true))
            {
                Utility.SafePostEvent(WinEvent, this);
            }
        }

        protected virtual void OnTargetFailedEvent(Mission mission)
        {
            if (!Missions.Contains(mission))
                return;
            Utility.SafePostEvent(LoseEvent, this);
        }

        protected virtual void OnFallEvent(Team team)
        {
            if (this.Team != team)
                return;
            Utility.SafePostEvent(LoseEvent, this);
        }
    }
}
