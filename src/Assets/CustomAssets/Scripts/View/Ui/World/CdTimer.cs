/*
 * Shows how far a shared countdown has run. On enable it looks up the timer for GlobalTimerGuid,
 * draws it once, and binds OnSecond to the global timer so the slider and elapsed-time label keep
 * updating; on disable it unbinds.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.World
{
    public class CdTimer:MonoBehaviour
    {
        /// <summary>
        /// Hidden in the inspector because it is assigned from code, as ResourceMenu does. It must
        /// be set before the object is enabled, since OnEnable reads it.
        /// </summary>
        [HideInInspector]
        public string GlobalTimerGuid;

        public Slider Progress;
        public Text TextTime;

        private int _counter;
        private Timer _t;

        private void OnEnable()
        {
            _t = Singleton<GlobalTimer>.Instance.GetTimer(GlobalTimerGuid);

            // Drawing once before binding means the display is current as soon as it appears, not
            // only after the first callback.
            OnSecond();
            Singleton<GlobalTimer>.Instance.BindCallback(GlobalTimerGuid, OnSecond);
        }

        private void OnDisable()
        {
            // Unbinding stops the global timer from calling into a disabled view; OnEnable binds
            // again.
            Singleton<GlobalTimer>.Instance.UnbindCallback(GlobalTimerGuid, OnSecond);
        }

        private void OnSecond()
        {
            // Server time is in milliseconds and StartTs is in seconds. For example, 1,000,060,000
            // ms becomes 1,000,060 s, and with StartTs 1,000,000 that gives 60 elapsed seconds.
            var dur = (Utility.GetServerTime() / 1000d) - _t.StartTs;
            // With 60 elapsed seconds and a Duration of 300, the slider is set to 0.2.
            Progress.value = (float)dur / _t.Duration;
            TextTime.text = CommonUtils.SecondToString((int)dur);
        }
    }
}
