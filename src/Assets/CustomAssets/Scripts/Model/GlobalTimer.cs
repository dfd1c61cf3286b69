/*
 * Keeps a shared table of countdown timers keyed by string id and drives their callbacks from a
 * fixed-step update. Register records each timer's start as server time minus the time already
 * elapsed, so IsFinished is worked out from the clock whenever it is read rather than ticked down.
 * BindCallback only attaches to ids that are already registered. Each update posts OnFinished for
 * finished timers and removes them, then posts OnSecond on the remaining timers about once a
 * second.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model
{
    public static class GuidHelper
    {
        /// <summary>
        /// Puts the full name of T in front of the key, so the same key used with two types gives
        /// two different ids.
        /// </summary>
        public static string Guid<T>(this string key)
        {
            return typeof(T) + key;
        }
    }

    public class Timer
    {
        public double StartTs;
        public float Duration;

        public Action OnSecond;

        public Action OnFinished;

        public bool IsFinished
        {
            get
            {
                return Utility.GetServerTime() / 1000d - StartTs >= Duration;
            }
        }
    }

    public class GlobalTimer : Singleton<GlobalTimer>
    {
        private float _counter;

        private readonly Dictionary<string, Timer> _timerObjs = new Dictionary<string, Timer>();

        /// <summary>
        /// Registering an id that already exists replaces its timer, and the old callbacks go with
        /// it. Example: elapsedMs 2000 and durationMs 10000 place the start two seconds in the
        /// past, so the timer finishes eight seconds from now.
        /// </summary>
        public void Register(string guid, long elapsedMs, long durationMs)
        {
            var timer = new Timer()
            {
                StartTs = (Utility.GetServerTime() - elapsedMs) / 1000d,
                Duration = durationMs * 1f / 1000f
            };

            _timerObjs[guid] = timer;
        }

        public void UnRegister(string guid)
        {
            // Dictionary.Remove throws on a null key, so a null id is ignored.
            if (guid == null)
                return;
            _timerObjs.Remove(guid);
        }

        public Timer GetTimer(string guid)
        {
            // Throws KeyNotFoundException for an id that was never registered or has already
            // finished and been removed.
            return _timerObjs[guid];
        }

        private void FixedUpdate()
        {
            // Finished keys are copied to a list first, because removing entries while enumerating
            // the dictionary would throw.
            var itemsToRemove = _timerObjs.Where(item => item.Value.IsFinished)
                .Select(item => item.Key).ToList();

            foreach (var item in itemsToRemove)
            {
                _timerObjs[item].OnFinished.SafePostEvent();
                _timerObjs.Remove(item);
            }

            // _counter starts at 0, so the first update posts OnSecond at once. With a 0.02 s
            // fixed step it then takes 50 decrements to reach 0, and the next step posts again.
            if (_counter <= 0f)
            {
                _counter = 1f;

                foreach (var keyValuePair in _timerObjs)
                {
                    keyValuePair.Value.OnSecond.SafePostEvent();
                }
            }
            else
            {
                _counter -= UnityEngine.Time.fixedDeltaTime;
            }
        }

        public void BindCallback(string guid, Action onSecondCb)
        {
            if(_timerObjs.ContainsKey(guid))
                _timerObjs[guid].OnSecond += onSecondCb;
        }

        public void UnbindCallback(string guid, Action onSecondCb)
        {
            if (_timerObjs.ContainsKey(guid))
                _timerObjs[guid].OnSecond -= onSecondCb;
        }

        public void BindCallback(string guid, Action onSecondCb, Action onFinishedCb)
        {
            if (_timerObjs.ContainsKey(guid))
            {
                _timerObjs[guid].OnSecond += onSecondCb;
                _timerObjs[guid].OnFinished += onFinishedCb;
            }
               
        }

        public void UnbindCallback(string guid, Action onSecondCb, Action onFinishedCb)
        {
            if (_timerObjs.ContainsKey(guid))
            {
                _timerObjs[guid].OnSecond -= onSecondCb;
                _timerObjs[guid].OnFinished -= onFinishedCb;
            } 
        }
    }
}
