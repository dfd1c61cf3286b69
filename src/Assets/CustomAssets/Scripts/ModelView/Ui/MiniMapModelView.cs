/*
 * Supplies the current battle map's minimap texture name and size, read on each access from the
 * BattleData singleton's CurrentMapInfo. It also declares two static callbacks, one for unit
 * movement and one for unit death.
 */
using System;

using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;

using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class MiniMapModelView : WindowModelViewBase
	{
		public static Action<Transform,MiniMapIconType> UnitMoveAction = null;
		public static Action<Transform> TransformDeath=null;

		public string MinMapTexName{
			get {
				return NoObjSingleton<BattleData>.Instance.CurrentMapInfo.PicName;
			}
		}

		public float MiniMapTextureHight{
			get{ 
				// The height comes from CoordinateY, parsed with the invariant culture so the
				// decimal point does not depend on device locale; a malformed string makes
				// float.Parse throw.
				return float.Parse(NoObjSingleton<BattleData>.Instance.CurrentMapInfo.CoordinateY, System.Globalization.CultureInfo.InvariantCulture);
			}		
		}

		public float MiniMapTextureWidth{
			get{ 
			// The width comes from CoordinateX, parsed the same way as the height.
			return float.Parse(NoObjSingleton<BattleData>.Instance.CurrentMapInfo.CoordinateX, System.Globalization.CultureInfo.InvariantCulture);
			}		
		}

		protected override void OnEnable()
		{
			base.OnEnable();

		}

	}
}
