/*
 * Gives a grid cell a mesh child made by MeshUtil.CreateMul, lifted slightly above the cell, with
 * this cell's tint. The cell can be hidden for a delay and then shown. SetColor stores the colour,
 * so a tint set before Start is applied when the mesh is built.
 */
using System.Collections;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class HexCell : MonoBehaviour
    {
        public Material Mat;

        private MeshRenderer _objRenderer;
        private Color _color = Color.white;

        public void Start()
        {
            var obj = MeshUtil.CreateMul(6, 1f);
            obj.transform.SetParent(transform, false);
            var renderer = obj.GetComponent<MeshRenderer>();
            renderer.sharedMaterial = Mat;
            // Reading material gives this renderer its own material instance, so the tint does not
            // change other cells that share Mat.
            renderer.material.SetColor("_TintColor", _color);
            var pos = obj.transform.localPosition;
            pos.y = 0.05f;
            obj.transform.localPosition = pos;
            _objRenderer = renderer;
        }

        public IEnumerator Show(float delay = 0)
        {
            gameObject.SetActive(false);
            yield return new WaitForSeconds(delay);
            gameObject.SetActive(true);
        }

        public void SetColor(Color c)
        {
            _color = c;
            // Before Start has run there is no renderer yet, so the stored colour is what Start
            // applies later.
            if (_objRenderer != null)
                _objRenderer.material.SetColor("_TintColor", _color);
        }
    }
}
