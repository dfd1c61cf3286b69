/*
 * Monster tile view that keeps one model GameObject per enemy model name. On each Init it hides
 * every cached model and then shows the one for the point's monster. The monster comes from the
 * GdsEnemySet entry for MonsterId. A model not seen before is loaded from Resources under
 * Prefabs/Formation/ and cached. SetName shows that entry's localized name and level.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class MonsterTile : BuildingView
    {
        private readonly Dictionary<string,GameObject> _models = new Dictionary<string, GameObject>();
        void Start()
        {
        }

        public override void Init(Model.World.WorldPoint wp)
        {
            base.Init(wp);

            // A view can be Init-ed again for another point, so the previous monster's model is
            // hidden first.
            foreach (var v in _models)
            {
                v.Value.SetActive(false);

            }
            var gds = Singleton<GdsManager>.Instance.GetGds<GdsEnemySet>();
            var em = gds.GetItemById(ModelView.PointData.MonsterData.MonsterId);
            if (_models.ContainsKey(em.Model))
            {
                _models[em.Model].SetActive(true);
            }
            else
            {
                var res = Resources.Load("Prefabs/Formation/" + em.Model);
                var obj = Instantiate(res, transform, false) as GameObject;
                // "SoldierUnit" is scaled to 0.4 and every other model to 0.15.
                if (em.Model == "SoldierUnit")
                {
                    obj.transform.localScale = Vector3.one * 0.4f;
                }
                else
                {
                    obj.transform.localScale = Vector3.one * 0.15f;
                }
                // Random yaw between 0 and 360 degrees. The lift is added in world space after
                // parenting.
                obj.transform.rotation = Quaternion.AngleAxis(UnityEngine.Random.Range(0, 360), Vector3.up);
                obj.transform.position += Vector3.up*0.1f;
                // Cached by model name, so the next Init with the same model reactivates this
                // object instead of loading it again.
                _models.Add(em.Model,obj);
            }
        }

        public override void SetName()
        {
            if (_buildingName != null)
            {
                var gds = Singleton<GdsManager>.Instance.GetGds<GdsEnemySet>();
                var em = gds.GetItemById(ModelView.PointData.MonsterData.MonsterId);
                
                _buildingName.SetText(LangUtil.GetString(em.Name),0);
                _buildingName.SetLevel(em.Level);
            }
        }
    }
}
