/*
 * Raises three static callbacks on 1, 5 and 60 second cadences from the fixed physics tick.
 * Subscribers attach to the static Actions directly, and all three countdowns advance by
 * Time.fixedDeltaTime in one FixedUpdate.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model
{
    public class ClientTimer : Singleton<ClientTimer>
    {
        public static Action SecondUpdate;
        public static Action MinuteUpdate;
        public static Action FiveSecondUpdate;

        /// <summary>
        /// The countdowns start at zero, so the first FixedUpdate fires every callback at once.
        /// </summary>
        private float _secondTimer;

        private float _5secondTimer;
        private float _minuteTimer;

        public ClientTimer()
        {
        }

        protected void FixedUpdate()
        {
            _secondTimer -= Time.fixedDeltaTime;
            _5secondTimer -= Time.fixedDeltaTime;
            _minuteTimer -= Time.fixedDeltaTime;

            // Resetting to a constant rather than adding the interval drops any overshoot past
            // zero. Each period is therefore its interval rounded up to whole fixed steps.
            if (_secondTimer <= 0)
            {
                SecondUpdate.SafePostEvent();
                _secondTimer = 1;
            }
            if (_5secondTimer <= 0)
            {
                FiveSecondUpdate.SafePostEvent();
                _5secondTimer = 5;
            }
            if (_minuteTimer <= 0)
            {
                MinuteUpdate.SafePostEvent();
                _minuteTimer = 60;
            }
        } 
    }
}
