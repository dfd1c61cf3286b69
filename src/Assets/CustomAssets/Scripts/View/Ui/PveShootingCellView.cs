/*
 * Shows one weapon slot in the PVE shooting UI: gun name, description and remaining ammo, with
 * each shot of its gun type taking one bullet. Ammo refills through two timed reloads. A forced
 * reload starts from Refresh when the ammo is empty. An idle reload starts from Update when a
 * partly used gun goes unfired for NoOperateTime seconds. Both drain a fill image over
 * ModelView.ReloadTime and then set CurrentBulletNum back to MaxBulletNum. Firing cancels a
 * pending idle reload, and turning the toggle on makes this gun the active one.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.View.Effect;
using Assets.CustomAssets.Scripts.Foundation.ObjectPool;

namespace Assets.CustomAssets.Scripts.View.Ui
{
  public class PveShootingCellView : ViewBase<PveShootingCellModelView>
  {
    [SerializeField]
    protected Text GunName;
    [SerializeField]
    protected Text GunDes;
    [SerializeField]
    protected Toggle GunToggle;
    [SerializeField]
    protected Text BulletNumText;
    [SerializeField]
    protected Image ColdingTimeImage;
    [SerializeField]
    protected Image OperateColdingTimeImage;

    private Coroutine _coldingCoroutine;
    [SerializeField]
    protected float NoOperateTime = 2;
    /// <summary>
    /// Seconds since the last shot. It builds up in Update only while the gun is partly used and
    /// idle, and is reset by OnShoot and at the end of an idle reload.
    /// </summary>
    private float _lastShootTime;

    private bool _isNoOperateColdingTime = false;
    private Coroutine _noOperateCoroutine;
    protected override void Refresh(object dataChangedInfos = null)
    {
      GunName.text = ModelView.GunName;
      GunDes.text = ModelView.GunDes;
      BulletNumText.text = ModelView.CurrentBulletNum + string.Empty;

      StartColdingTime();
    }

    protected override void Init()
    {
      base.Init();
      // The ammo starts full before the toggle listener is registered.
      ModelView.CurrentBulletNum = ModelView.MaxBulletNum;
      GunToggle.onValueChanged.AddListener(OnGunToggle);
    }

    protected void OnEnable()
    {
      ParticleBulletView.OnParticleShootAction += OnShoot;
    }

    protected void OnDisable()
    {
      ParticleBulletView.OnParticleShootAction -= OnShoot;
    }

    /// <summary>
    /// Coroutines started through Utility.UtilityStartCoroutine are stopped through the same helper
    /// when this view is destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
      base.OnDestroy();
      if (_coldingCoroutine != null)
      {
        Utility.UtilityStopCoroutine(_coldingCoroutine);
      }
      if (_noOperateCoroutine != null)
      {
        Utility.UtilityStopCoroutine(_noOperateCoroutine);
      }
    }
    /// <summary>
    /// Counts idle time only when no idle reload is running, at least one bullet is spent and no
    /// forced reload is active. With NoOperateTime = 2, a partly used gun left unfired for 2
    /// seconds starts the idle reload.
    /// </summary>
    protected void Update()
    {
      if (!_isNoOperateColdingTime && ModelView.CurrentBulletNum < ModelView.MaxBulletNum && !ModelView.IsColdingTime)
      {
        if (_lastShootTime < NoOperateTime)
        {
          _lastShootTime += Time.deltaTime;
        }
        else
        {
          _isNoOperateColdingTime = true;
          _noOperateCoroutine = Utility.UtilityStartCoroutine(OnNoOperateColdingTime(ModelView.ReloadTime));
        }
      }
    }

    /// <summary>
    /// Each frame subtracts deltaTime / time from the fill, so it falls from 1 to about 0 over time
    /// seconds. With time = 2 at 60 fps, that is about 0.0083 per frame. The refill happens only
    /// after the loop ends.
    /// </summary>
    private System.Collections.IEnumerator OnNoOperateColdingTime(float time)
    {
      OperateColdingTimeImage.fillAmount = 1;
      float tempTime = 0.0f;
      while (tempTime <= time)
      {
        tempTime += Time.deltaTime;
        OperateColdingTimeImage.fillAmount -= Time.deltaTime / time;
        yield return null;
      }
      _lastShootTime = 0f;
      _isNoOperateColdingTime = false;
      ModelView.CurrentBulletNum = ModelView.MaxBulletNum;
    }

    private void OnGunToggle(bool isOn)
    {
      if (isOn)
      {
        ModelView.PveShootingUiModelView.SetGunType(ModelView);
        SoundManager.PlayAudioEffect("Switcher");
      }
    }

    /// <summary>
    /// Shots from other gun types are ignored, and a shot with an empty magazine is ignored too.
    /// </summary>
    private void OnShoot(GunType gunType)
    {
      if (gunType != ModelView.GunType)
        return;
      if (ModelView.CurrentBulletNum <= 0)
        return;
      ModelView.CurrentBulletNum--;
      SoundManager.PlayAudioEffect(ModelView.ParticleBulletParam.AudioEffectName);

      _lastShootTime = 0f;

      // A shot during an idle reload cancels it and clears its image. The magazine stays at its
      // reduced count and idle timing starts over.
      if (_noOperateCoroutine != null)
      {
        Utility.UtilityStopCoroutine(_noOperateCoroutine);
        OperateColdingTimeImage.fillAmount = 0;
        _isNoOperateColdingTime = false;
      }
    }

    /// <summary>
    /// Runs on every Refresh, but starts a reload only when the ammo is empty and no forced reload
    /// is active. The IsColdingTime check keeps repeated Refreshes from starting a second
    /// coroutine.
    /// </summary>
    private void StartColdingTime()
    {
      if (ModelView.CurrentBulletNum <= 0 && !ModelView.IsColdingTime)
      {
        ModelView.IsColdingTime = true;
        _coldingCoroutine = Utility.UtilityStartCoroutine(ColdingTime(ModelView.ReloadTime));
      }
    }

    /// <summary>
    /// Drains ColdingTimeImage the same way as the idle reload. It then clears IsColdingTime before
    /// refilling, so the next empty magazine can start a new reload.
    /// </summary>
    private System.Collections.IEnumerator ColdingTime(float time)
    {
      ColdingTimeImage.fillAmount = 1;
      float tempTime = 0.0f;
      while (tempTime <= time)
      {
        tempTime += Time.deltaTime;
        ColdingTimeImage.fillAmount -= Time.deltaTime / time;
        yield return null;
      }
      ModelView.IsColdingTime = false;
      ModelView.CurrentBulletNum = ModelView.MaxBulletNum;
    }

  }
}
