/*
 * A Unit for an enemy. While alive it reports its transform to the minimap every frame; after
 * death it sends one death notice to the minimap. It also plays a random death sound. All enabled
 * enemies listen to one static EnemyAimedAction, so marking one enemy as aimed hides the aim sign
 * on every other enemy.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.PVEModelView;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Enemy
{
    public class EnemyModelView : Unit
    {
        [SerializeField] private GameObject _aimedSign;
        [SerializeField] private bool _playAudio = true;
        /// <summary>
        /// When set, Awake registers this object with BattleData as a unit to be killed.
        /// </summary>
        [SerializeField] private bool _enemyDieCheck;

        private bool _isDeath;
        /// <summary>
        /// Static and shared by every enemy instance; SetAimed(true) raises it.
        /// </summary>
        public static Action<EnemyModelView> EnemyAimedAction;


        private void Awake()
        {
            if (_aimedSign != null)
            {
                _aimedSign.gameObject.SetActive(false);
            }
            if (_enemyDieCheck)
            {
                NoObjSingleton<BattleData>.Instance.AddKillUnit(gameObject);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            EnemyAimedAction += OnEnemyAimedAction;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            EnemyAimedAction -= OnEnemyAimedAction;
        }

        protected override void OnDeath()
        {
            base.OnDeath();
            if (_playAudio)
            {
                // The integer Random.Range excludes the maximum, so the clip name is "mandie_01"
                // or "mandie_02".
                PlayDeathAudio("mandie_0", 1, 3);
            }
            // Clearing the aim does not raise EnemyAimedAction, because only aimed == true posts.
            SetAimed(false);
            _isDeath = true;
        }
        private bool _isCancle;
        protected void LateUpdate()
        {
            if (!_isDeath)
            {
                Utility.SafePostEvent(MiniMapModelView.UnitMoveAction, transform, Model.MiniMapIconType.DestroyTarget);
            }
            else if(!_isCancle!=false&&_isDeath)
            {
                Utility.SafePostEvent(MiniMapModelView.TransformDeath,transform);
                _isCancle = true;
            }
        }
        public void SetAimed(bool aimed)
        {
            if (_aimedSign != null)
            {
                _aimedSign.gameObject.SetActive(aimed);
                if (aimed)
                {
                    // The event also reaches this instance, so OnEnemyAimedAction has to skip
                    // itself.
                    Utility.SafePostEvent(EnemyAimedAction, this);
                }
            }
        }

        private void PlayDeathAudio(string AudioBaseName, int minIndex, int maxIndex)
        {
            SoundManager.PlayAudioEffect(AudioBaseName + UnityEngine.Random.Range(minIndex, maxIndex));
        }

        private void OnEnemyAimedAction(EnemyModelView aimedEnemy)
        {
            // Keeps at most one enemy showing its aim sign at a time among the enabled listeners.
            if (aimedEnemy != this)
            {
                SetAimed(false);
            }
        }
    }
}
