using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.TidyWaveMesh
{
    /// <summary>
    /// A sine swell: UpdateY is the wave height at this point for the current frame, in the
    /// units of the mesh (WaveMeshHelper scales it for the boat riding on it).
    /// </summary>
    public class WaveMesh : MonoBehaviour
    {
        public float Amplitude = 0.2f;
        /// <summary>Seconds for one full swell.</summary>
        public float Period = 4f;

        public float UpdateY { get; private set; }

        private void Update()
        {
            UpdateY = Amplitude * Mathf.Sin(Time.time * 2 * Mathf.Deg2Rad * 180f / Mathf.Max(Period, 0.01f));
        }
    }
}
