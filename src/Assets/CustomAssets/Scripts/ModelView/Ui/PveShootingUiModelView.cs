/*
 * Holds the inspector-edited gun definitions for the PVE shooting UI and tracks which gun cell is
 * selected. ParticleBulletParam is one serializable gun entry, and cells find their entry by
 * GunType through GetGunData.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Player;

using Com.Albetro.Cod.Protocol;

using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	[System.Serializable]
	public class ParticleBulletParam
	{
		public GunType GunTypeId;
		public string GunName;
		public string GunDes;
		public float AttackValue;
		public float ShootSpeed;
		public float BulletSpeed;
		public float HitRadius;
		public float OffSet;
		public int BulletNum;
		public float ReloadTime;
		public string AudioEffectName;
		public GameObject Explosion;
		public GunPrefab GunPrefab;
	}	
	public class PveShootingUiModelView:WindowModelViewBase
	{
		[SerializeField]
		protected List<ParticleBulletParam> ParicleBulletList;

		[HideInInspector]
		public PveShootingCellModelView CurrentShootingCellParam;
		
		public void SetGunType(PveShootingCellModelView currentShootingCellParam)
		{
			// When no gun list is assigned, the selection is ignored and no event is posted.
			if (ParicleBulletList!=null)
			{
				CurrentShootingCellParam=currentShootingCellParam;
				SafePostDataChangeEvent();
			}
		}        

		/// <summary>
		/// Uses the same search as GetGunData but has no null check on the list, so it throws when
		/// the list is unassigned instead of returning null.
		/// </summary>
		public ParticleBulletParam GetGunInfo(GunType gunType)
		{
			foreach (ParticleBulletParam p in ParicleBulletList)
			{
				if (p.GunTypeId == gunType)
				{
					return p;
				}
			}
			return null;			
		}
		
		/// <summary>
		/// Returns the first entry whose GunTypeId matches, or null when none matches or the list
		/// is unassigned.
		/// </summary>
		public ParticleBulletParam GetGunData(GunType gunType)
		{
			if (ParicleBulletList!=null)
			{
				foreach (ParticleBulletParam p in ParicleBulletList)
				{
					if (p.GunTypeId == gunType)
					{
						return p;
					}
				}
			}

			return null;
		}
	}
}
