/*
 * Model view for one gun slot in the PVE shooting UI. Gun stats are not stored here. Each read
 * looks up the ParticleBulletParam for GunType in the PveShootingUiModelView given to SetData, so
 * reads throw before SetData runs or when the list has no entry for that gun type. The
 * bullet-count and cooldown setters post a data-change event only when the value actually changes.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class PveShootingCellModelView:ModelViewBase
	{
		public static Action OnDisabelGunEvent=null;

		public GunType GunType;

		public string GunName{
			get{ return this.ParticleBulletParam.GunName; }
		}
		public string GunDes{
			get{ return this.ParticleBulletParam.GunDes; }
		}

		public int MaxBulletNum{
			get{ return this.ParticleBulletParam.BulletNum; }
		}

		public float ReloadTime{
			get{
				return this.ParticleBulletParam.ReloadTime; }
		}

		private int _currentBulletNum;
		public int CurrentBulletNum{
			get{ 
				return _currentBulletNum; 
			}
			set
			{
				if (_currentBulletNum==value)
				{
					return;
				}
				
				_currentBulletNum = value;
				SafePostDataChangeEvent();
				// The check runs only after a real change, so setting 0 twice raises the static
				// OnDisabelGunEvent once. That event is shared by every cell.
				if (_currentBulletNum <= 0)
				{
					Utility.SafePostEvent(OnDisabelGunEvent);
				}
			}
		}
		private bool _isColdingTime;
		public bool IsColdingTime{
			get{
				return _isColdingTime;
			}
			set{ 
				if (_isColdingTime==value)
				{
					return;
				}
				_isColdingTime=value;
				this.SafePostDataChangeEvent();
			}
		}
		private PveShootingUiModelView _pveShootingUiModelView;
		public PveShootingUiModelView PveShootingUiModelView {
			get {
				return _pveShootingUiModelView;
			}
		}

		private ParticleBulletParam _particleBulletParam;
		
		public ParticleBulletParam ParticleBulletParam {
			get {
				// The lookup is a linear search done on every access, so GunName, GunDes,
				// MaxBulletNum and ReloadTime each search again.
				return this.PveShootingUiModelView.GetGunData (this.GunType);
			}
		}
		
		public void SetData(PveShootingUiModelView pveShootingUiModelView)
		{
			_pveShootingUiModelView = pveShootingUiModelView;
			this.SafePostDataChangeEvent();
		}
	}	
}
