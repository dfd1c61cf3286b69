// Stand-in for the Advanced Sniper Starter Kit classes the game uses but does not hold (global namespace).
using System;
using UnityEngine;

public enum EGunState { free, shooting }

// The kit's older input script names the ready state GunState.Reloaded.
public static class GunState
{
    public const EGunState Reloaded = EGunState.free;
}

public static class AS_SniperKit
{
    public static bool UseActionCamera;
}

public class AS_ActionCamera : MonoBehaviour
{
    // Raised with true when the bullet-following camera takes over and false when it hands back.
    public static Action<bool> CameraChange;
}

public class AS_Bullet : MonoBehaviour
{
    public float Damage = 10;
    public float HitForce = 100;
}

// A part that reacts to bullets; RootObject defaults to the root of its hierarchy.
public class AS_BulletHiter : MonoBehaviour
{
    public GameObject RootObject;
    public AudioClip[] Sounds;

    void Awake() { if (RootObject == null) RootObject = transform.root.gameObject; }

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) { }

    public void AddAudio(Vector3 point)
    {
        if (Sounds != null && Sounds.Length > 0) AudioSource.PlayClipAtPoint(Sounds[UnityEngine.Random.Range(0, Sounds.Length)], point);
    }
}

// Turns the view by aim input; the scope doesn't sway here, so Holdbreath has nothing to set.
public class FPSController : MonoBehaviour
{
    public float Sensitivity = 1;
    public float MinPitch = -60, MaxPitch = 60;
    float yaw, pitch;

    public void Aim(Vector2 delta)
    {
        yaw += delta.x * Sensitivity;
        pitch = Mathf.Clamp(pitch - delta.y * Sensitivity, MinPitch, MaxPitch);
        transform.localRotation = Quaternion.Euler(pitch, yaw, 0);
    }

    public void Holdbreath(float noise) { }
}

// One gun: fires a ray along its forward and tells the AS_BulletHiter it hits; busy for FireRate seconds after a shot.
public class GunPrefab : MonoBehaviour
{
    public EGunState gunState = EGunState.free;
    public AS_Bullet Bullet;
    public float FireRate = 1, Range = 1000;
    public float[] ZoomFOVLists = { 40, 20, 10 };
    int zoomIndex;
    float readyAt;

    void Update() { if (gunState != EGunState.free && Time.time >= readyAt) gunState = EGunState.free; }

    public void Shoot()
    {
        if (gunState != EGunState.free) return;
        gunState = EGunState.shooting;
        readyAt = Time.time + FireRate;
        if (Bullet != null && Physics.Raycast(transform.position, transform.forward, out var hit, Range))
            hit.collider.GetComponent<AS_BulletHiter>()?.OnHit(hit, Bullet);
    }

    public void Zoom(int delta)
    {
        if (ZoomFOVLists.Length == 0) return;
        zoomIndex = Mathf.Clamp(zoomIndex + delta, 0, ZoomFOVLists.Length - 1);
        var cam = GetComponentInParent<Camera>();
        if (cam == null) cam = Camera.main;
        if (cam != null) cam.fieldOfView = ZoomFOVLists[zoomIndex];
    }

    public override string ToString() => name;
}

public class GunHanddle : MonoBehaviour
{
    public GunPrefab CurrentGun;
    public void Shoot() { if (CurrentGun != null) CurrentGun.Shoot(); }
    public void ZoomAdjust(int delta) { if (CurrentGun != null) CurrentGun.Zoom(delta); }
}
