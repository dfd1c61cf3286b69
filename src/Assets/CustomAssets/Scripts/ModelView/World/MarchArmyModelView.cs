/*
 * Model view carrying a settable MarchInfo for one marching army, with no behaviour.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.World;

namespace Assets.CustomAssets.Scripts.ModelView.World
{
	public class MarchArmyModelView : ModelViewBase {

	    public MarchInfo MarchInfo { get; set; }
	}

}
