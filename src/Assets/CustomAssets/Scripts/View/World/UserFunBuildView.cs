/*
 * Shows one building model picked by a world point's type. Each model is created on first use and
 * kept as a hidden child for reuse. Awake must run before Init, because Init reads the shared
 * type-to-prefab map that Awake fills.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class UserFunBuildView : BuildingView
    {
        public GameObject IntelligencePrefab;
        public GameObject ManufacturePrefab;
        public GameObject DefensePrefab;
        public GameObject ResourcePrefab;
        public GameObject TechnologyPrefab;
        public GameObject SocialPrefab;
        /// <summary>
        /// This map is static, so it is filled from the first instance's prefab fields and every
        /// later instance reuses those prefabs.
        /// </summary>
        private static Dictionary<WorldPointType, GameObject> _typeToPrefab;

        public Vector3 LocalPosition = new Vector3(0, 0.01f, 0);
        private readonly Dictionary<WorldPointType, GameObject> _models = new Dictionary<WorldPointType, GameObject>();

        protected void Awake()
        {
            if (_typeToPrefab == null)
            {
                _typeToPrefab = new Dictionary<WorldPointType, GameObject>()
                {
                    {WorldPointType.UserFun1, IntelligencePrefab},
                    {WorldPointType.UserFun2, ManufacturePrefab},
                    {WorldPointType.UserFun3, DefensePrefab},
                    {WorldPointType.UserFun4, ResourcePrefab},
                    {WorldPointType.UserFun5, TechnologyPrefab},
                    {WorldPointType.UserFun6, SocialPrefab},
                };
            }
        }

        public override void Init(WorldPoint wp)
        {
            base.Init(wp);
            // All cached models are hidden first, so at most one stays active after Init.
            foreach (var keyValuePair in _models)
            {
                keyValuePair.Value.SetActive(false);
            }

            // A cached model is shown again instead of being instantiated, so each type is created
            // at most once per view.
            if (_models.ContainsKey(wp.Type))
            {
                _models[wp.Type].SetActive(true);
                return;
            }

            // Types other than UserFun1 through UserFun6 have no entry in the map, so this lookup
            // throws KeyNotFoundException.
            var modelObj = Instantiate(_typeToPrefab[wp.Type], transform, false);
            modelObj.transform.localPosition = LocalPosition;
            _models.Add(wp.Type, modelObj);
        }
    }
}
