/*
 * Holds the parameters for a building menu on the world map. SetData casts its argument to
 * BuildingMenuParam, keeps it, copies its world point into Wpoint and posts a data-change event.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.World;
using Com.Albetro.Cod.Protocol;


using UFramework;
using UnityEngine;
using WorldPoint = Assets.CustomAssets.Scripts.Model.World.WorldPoint;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.World
{
	public class BuildingMenuModelView : WindowModelViewBase
	{
		public WorldPoint Wpoint;

		/// <summary>
		/// Carries the target world point, the menu position as a Vector2 and a delay time.
		/// </summary>
		public class BuildingMenuParam{
			public WorldPoint mp;
			public Vector2 menuPos;
			public float delayTime;
		}

		public BuildingMenuParam MenuParam;
		public override void SetData(object param)
		{
			base.SetData(param);
			MenuParam=(BuildingMenuParam)param;
			Wpoint=MenuParam.mp;
			SafePostDataChangeEvent();
		}

	}
}
