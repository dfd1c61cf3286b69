/*
 * Makes a boat follow a wave: each LateUpdate it reads the WaveMesh component's UpdateY, scales it
 * by YAxisMultiplier and sets the boat's local Y to its starting Y plus that offset, leaving X and
 * Z unchanged.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.TidyWaveMesh
{
    public class WaveMeshHelper:MonoBehaviour
    {
        public GameObject WaveMesh;
        public GameObject Boat;

        private float boatStartPosition;
        public float YAxisMultiplier=55;
        // Use this for initialization
        private void Start()
        {
            boatStartPosition = Boat.transform.localPosition.y;
        }

        // Update is called once per frame
        private void Update()
        {

        }

        private void LateUpdate()
        {
            var wave = WaveMesh.GetComponent<WaveMesh>();
            // For example, UpdateY 0.1 with the default multiplier 55 puts the boat 5.5 units
            // above the Y it had in Start.
            var diffY = wave.UpdateY*YAxisMultiplier;
            var v=Boat.transform.localPosition; 
            Boat.transform.localPosition = new Vector3(v.x, boatStartPosition+diffY, v.z);
        }
    }
}
