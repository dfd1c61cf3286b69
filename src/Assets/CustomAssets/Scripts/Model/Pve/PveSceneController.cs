/*
 * Loads a PVE scene through SceneLoadManager and instantiates the level prefab once the load
 * callback fires. InitScene stores both names first, because SceneLoadComplete reads
 * CurLevelPrefabName at the moment the callback runs.
 */
using UnityEngine;
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using UFramework;
using Assets.CustomAssets.Scripts.View.Ui;

namespace Assets.CustomAssets.Scripts.Model.Pve
{
    public class PveSceneController : NoObjSingleton<PveSceneController>
    {
        public string CurSceneName { get; private set; }

        public string CurLevelPrefabName { get; private set; }

        public void InitScene(SceneStateEnum state, string sceneName, string levelPrefabName, bool reload)
        {
            CurSceneName = sceneName;
            CurLevelPrefabName = levelPrefabName;
            // The state argument goes only to LoadScene; the reload path does not use it.
            if (reload)
            {
                Singleton<SceneLoadManager>.Instance.ReLoadScene(CurSceneName, SceneLoadComplete);
            }
            else
            {
                Singleton<SceneLoadManager>.Instance.LoadScene(state, CurSceneName, SceneLoadComplete);
            }
        }

        private void SceneLoadComplete(string obj)
        {
            // The prefab path is the PveLevels folder plus the stored name, e.g. L1 loads
            // Prefabs/PveLevels/L1.
            var go = Foundation.Res.Assets.Load<GameObject>("Prefabs/PveLevels/"+ CurLevelPrefabName);
            UnityEngine.Object.Instantiate(go);
        }
    }
}
