/*
 * A Unit for the player's side. Every frame it reports its transform to the minimap. When enabled
 * it announces itself with its Id through InitHeroModelViewAction. On death it hides its target
 * circle and raises HeroDeathAction.
 */
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using System;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Hero
{
    public class HeroModelView : Unit
    {
        public GameObject targetCircle;
        public static Action<int, HeroModelView> InitHeroModelViewAction;
        public static Action<HeroModelView> HeroDeathAction;

        protected  void LateUpdate()
        {
            // The comparison is exact and case-sensitive: only an object named "Scientist" shows
            // as a rescue target, and every other hero shows as the player's own troop.
            if (name=="Scientist")
            {
                Utility.SafePostEvent(MiniMapModelView.UnitMoveAction, transform, MiniMapIconType.RescueTarget);
            }
            else
            {
                Utility.SafePostEvent(MiniMapModelView.UnitMoveAction, transform,MiniMapIconType.MyTroop);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Utility.SafePostEvent(InitHeroModelViewAction, Id, this);
        }

        protected override void OnDeath()
        {
            base.OnDeath();
            // targetCircle must be assigned, or this throws before HeroDeathAction is raised.
            targetCircle.SetActive(false);
            Utility.SafePostEvent(HeroDeathAction, this);
        }

    }
}
