/*
 * Holds a target time scale and passes each change to Utility.ChangeTimeScaleLerp with a fixed
 * factor of 0.06.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.TimeController
{
    public class TimeController : Singleton<TimeController>
    {
        private float _currentTimeScale;
        private bool _isScaleing;
        private const float _scaleFactor = 0.06f;

        public float TimeScale;
        
        public float CurrentTimeScale
        {
            get
            {
                return _currentTimeScale;
            }
            set
            {
                // Setting the same value again skips the call.
                if (_currentTimeScale == value)
                {
                    return;
                }

                _currentTimeScale = value;
                Utility.ChangeTimeScaleLerp(_currentTimeScale, _scaleFactor);
            }
        }

        public bool IsScaleing
        {
            get { return _isScaleing; }
        }

        /// <summary>
        /// A context-menu action that applies the inspector TimeScale through the property.
        /// </summary>
        [ContextMenu("TestTimeController")]
        public void TestTimeController()
        {
            CurrentTimeScale = TimeScale;
        }
    }
}
