/*
 * Swaps the materials of every renderer under this object to one thermal material while the blue
 * mask is open, and puts the recorded materials back when it closes. OnEnable subscribes to the
 * controller's static open and close events and records each renderer's current materials in
 * MaterialDic, keyed by GameObject. The record, swap and restore passes all go through the same
 * depth-first walk. That walk skips whole branches whose root holds an ItemPlacement, has "FX" in
 * its name or is named "AimedSign".
 */
using System.Collections.Generic;
using Opsive.ThirdPersonController.Wrappers;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class ThermalInductionEffect : MonoBehaviour
    {
        [SerializeField] protected Material ThermalInductionMaterial;

        private Dictionary<GameObject, List<Material>> MaterialDic = new Dictionary<GameObject, List<Material>>();

        protected void OnEnable()
        {
            ScreenEffectController.OpenBlueMaskAction += OnOpenBlueMaskAction;
            ScreenEffectController.CloseBlueMaskAction += OnCloseBlueMaskAction;
            FindComponentDeep(transform);
        }

        protected void OnDisable()
        {
            ScreenEffectController.OpenBlueMaskAction -= OnOpenBlueMaskAction;
            ScreenEffectController.CloseBlueMaskAction -= OnCloseBlueMaskAction;
        }

        private void OnOpenBlueMaskAction()
        {
            ChangeMaterials(transform);
        }

        private void OnCloseBlueMaskAction()
        {
            ResetMaterials(transform);
        }

        private void ResetMaterials(Transform root)
        {
            FindInChildDoAction(root, (trans) =>
            {
                if (MaterialDic.ContainsKey(trans.gameObject))
                {
                    // Every slot was recorded, so each submesh gets its own material back.
                    Material[] _materials = MaterialDic[trans.gameObject].ToArray();
                    trans.GetComponent<Renderer>().materials = _materials;
                }
            });
        }

        private void ChangeMaterials(Transform root)
        {
            FindInChildDoAction(root, (trans) =>
            {
                List<Material> list = new List<Material>();

                // Every slot gets the same material; a renderer with 3 slots receives an array of
                // 3 references to ThermalInductionMaterial.
                for (int i = 0; i < trans.GetComponent<Renderer>().materials.Length; i++)
                {
                    Material m = ThermalInductionMaterial;
                    list.Add(m);
                }
                trans.GetComponent<Renderer>().materials = list.ToArray();
            });
        }

        private void FindComponentDeep(Transform root)
        {

            FindInChildDoAction(root, (trans) =>
            {
                Material[] materials = trans.GetComponent<Renderer>().materials;
                List<Material> _list = new List<Material>();
                foreach (var m in materials)
                {
                    _list.Add(m);
                }
                // Only the first record per GameObject is kept, so enabling the component again
                // later does not replace the stored materials.
                if (!MaterialDic.ContainsKey(trans.gameObject))
                {
                    MaterialDic.Add(trans.gameObject, _list);
                }
            });
        }

        private void FindInChildDoAction(Transform root, System.Action<Transform> doEvent)
        {
            // Returning here skips the children as well, because the recursion below is never
            // reached.
            if (root.GetComponent<ItemPlacement>() != null || root.name.Contains("FX"))
            {
                return;
            }

            if (root.name.Equals("AimedSign"))
            {
                return;
            }

            // A node is handed to the action only when it has a Renderer with at least one
            // material; nodes without one are still walked through to their children.
            if (root.GetComponent<Renderer>() != null && root.GetComponent<Renderer>().materials != null && root.GetComponent<Renderer>().materials.Length > 0)
            {
                Utility.SafePostEvent(doEvent, root);
            }

            if (root.childCount > 0)
            {
                for (int i = 0; i < root.childCount; i++)
                {
                    FindInChildDoAction(root.GetChild(i), doEvent);
                }
            }
        }
    }
}
