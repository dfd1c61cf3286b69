/*
 * Fires projectiles for an ILauncherOwner on a cooldown, once the owner reports that it is aimed.
 * Init supplies the owner, the cooldown and the shots per volley. Activate(true) starts a firing
 * coroutine that runs until the launcher is deactivated, while Update counts the cooldown down
 * only when active. Each shot is spawned from the shared SpawnPool and given the owner's target
 * point, speed and id. It is then wired to the owner's hit callback and sent flying.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.View.PvpBattle.Entities;
using Assets.CustomAssets.Scripts.Model;
using PathologicalGames;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.PvpBattle
{   
    public class ProjectileLauncher : MonoBehaviour
    {
        public GameObject FireEffectPrefab;
        public GameObject HitEffectPrefab;
        public Transform LaunchPt;
        public GameObject ProjectilePrefab;

        [HideInInspector] private bool _activated;
        private float _cd;
        private SpawnPool _effectPool;
        private int _nPerFire;
        private ILauncherOwner _owner;
        private float _timer;

        private Animator _animator;

        public void Init(ILauncherOwner owner, float cd, int nPerFire = 1)
        {
            _owner = owner;
            // cd is in seconds, because Update subtracts Time.deltaTime from the timer.
            _cd = cd;
            _nPerFire = nPerFire;
            _animator = GetComponent<Animator>();
        }

        private void Start()
        {
            _effectPool = SpawnPoolReference.Current;
        }

        private void OnEnable()
        {
            // Re-enabling clears any old cooldown and leaves the launcher inactive.
            _timer = 0f;
            _activated = false;
        }

        private void OnDisable()
        {
        }

        public void Activate(bool active)
        {
            if (active)
            {
                _activated = true;
                _Launch();
            }
            else
            {
                _activated = false;
            }
        }

        private void Update()
        {
            if (_activated == false)
            {
                return;
            }

            // The cooldown pauses while the launcher is inactive, so a partly used cooldown
            // resumes on reactivation.
            if (_timer > 0)
                _timer -= Time.deltaTime;
        }

        private void _Launch()
        {
            // Each call starts another loop; BattleUnit ends old loops with StopAllCoroutines when
            // deactivating.
            StartCoroutine(_DoEachLaunch(0.25f));
        }

        IEnumerator _DoEachLaunch(float delay)
        {
            while (_activated)
            {
                // Both the cooldown and the aim check must pass. The cooldown restarts as soon as
                // a volley begins. With cd 1.5 and two shots 0.25 seconds apart, the next volley
                // can start 1.5 seconds after the first shot.
                if (_timer <= 0)
                {
                    if (_owner.IsAimed())
                    {
                        _timer = _cd;
                        int i = 0;
                        while (i < _nPerFire)
                        {
                            LaunchPt.GetComponent<AudioSource>().Play();
                            if (_animator != null)
                            {
                                _animator.SetTrigger("OnWeaponFire");
                            }

                            // Start may not have run before the first shot, so the pool is also
                            // looked up here.
                            if (_effectPool == null)
                            {
                                _effectPool = SpawnPoolReference.Current;
                            }

                            Transform t = _effectPool.Spawn(ProjectilePrefab.transform, LaunchPt.position, Quaternion.identity);
                            var p = t.GetComponent<ProjectileRenderer>();
                            // GetTarget is reached only after IsAimed has succeeded, so the
                            // owner's target unit is set.
                            p.Init(_owner.GetTarget(), _owner.ProjectileSpeed, _owner.Id());
                            p.HitCallback = _owner.OnHitCallback;
                            p.HitEffectPrefab = HitEffectPrefab;
                            p.Fly();
                            // Shots in one volley are spaced by delay, and each pass of the outer
                            // loop still ends with a one-frame wait.
                            yield return new WaitForSeconds(delay);
                            i++;
                        }
                    }
                }

                yield return null;
            }
        }
    }
}
