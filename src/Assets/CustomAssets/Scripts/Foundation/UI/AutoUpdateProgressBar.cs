/*
 * Animates a Slider from startValue through cycleNumber full fills and then to endValue. For each
 * round, the outer coroutine runs the inner one up to 1 without clamping; the bar then resets to 0
 * and TurnCycleEvent is raised with the round index. A final run stops exactly at endValue. Speed
 * is in slider units per second, added each frame.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    public class AutoUpdateProgressBar : MonoBehaviour
    {
        [SerializeField]
        protected Slider Slider;

        public static System.Action<AutoUpdateProgressBar, int> TurnCycleEvent;

        public void SetExpBarValue(float value)
        {
            Slider.value = value;
        }

        public void StartUpdate(float startValue, float endValue, int cycleNumber, float speed)
        {
            StartCoroutine(StartUpdateCoroutine(startValue, endValue, cycleNumber, speed));
        }

        private IEnumerator StartUpdateCoroutine(float startValue, float endValue, int cycleNumber, float speed)
        {
            Slider.value = startValue;

            for (int round = 0; round != cycleNumber; round++)
            {
                yield return StartCoroutine(StartUpdateCoroutine(speed, 1, true, round, false));
            }

            yield return StartCoroutine(StartUpdateCoroutine(speed, endValue));
        }

        private IEnumerator StartUpdateCoroutine(float speed, float endValue, bool sendEvent = false, int index = -1,bool clampToEndValue = true)
        {
            while (true)
            {
                // For example, speed 0.5 at 0.02 s per frame adds 0.01 each frame, so a fill from
                // 0 to 1 takes about 100 frames.
                var value = speed * Time.deltaTime + Slider.value;
                if (value >= endValue)
                {
                    Slider.value = clampToEndValue ? endValue : 0;
                    if (sendEvent)
                    {
                        TurnCycleEvent.SafePostEvent(this, index);
                    }
                    break;
                }
                Slider.value = value;
                yield return null;
            }
        }
    }
}
