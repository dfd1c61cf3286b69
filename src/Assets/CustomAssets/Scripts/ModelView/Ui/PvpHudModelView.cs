/*
 * Feeds the PVP HUD with the battle's alive troops split by side. SetData takes a BattleService,
 * clears all four collections, sorts each troop in AliveTroops into the red or blue list, and
 * posts a data-change event.
 */
using System.Collections.Generic;

using Assets.CustomAssets.Scripts.Foundation.ModelView;

using BattleLogic;
using BattleLogic.Entities;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class PvpHudModelView : WindowModelViewBase
	{
		public BattleService BattleService;
		public List<ArmyEntity> FromHeroList = new List<ArmyEntity>();
		public List<ArmyEntity> RedHeroList = new List<ArmyEntity>();
        public List<ArmyEntity> BlueHeroList = new List<ArmyEntity>();
		public Dictionary<ArmyEntity,ArmyEntity> KillTargetHero = new Dictionary<ArmyEntity,ArmyEntity>();
		public override void SetData(object param)
		{
            BattleService = (BattleService) param;
            RedHeroList.Clear();
		    BlueHeroList.Clear();
			// FromHeroList and KillTargetHero are cleared here, but SetData does not fill them.
			FromHeroList.Clear();
			KillTargetHero.Clear();
            foreach (var entry in BattleService.BattleManager.AliveTroops)
            {
				// Any side other than RED goes into the blue list.
				if (entry.Value.Side == SideType.RED)
                {
                    RedHeroList.Add(entry.Value);
                }
                else
                {
                    BlueHeroList.Add(entry.Value);
                }
            }
            SafePostDataChangeEvent();
		}

	}
}
