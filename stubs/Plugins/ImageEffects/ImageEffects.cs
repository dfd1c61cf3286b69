// Stand-in for Unity Standard Assets' ImageEffects base: ImageEffectBase and Fisheye.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    public class ImageEffectBase : MonoBehaviour
    {
        public Shader shader;
        Material m_Material;

        protected Material material
        {
            get
            {
                if (m_Material == null) m_Material = new Material(shader) { hideFlags = HideFlags.HideAndDontSave };
                return m_Material;
            }
        }

        protected virtual void OnDisable() { if (m_Material) DestroyImmediate(m_Material); }
    }

    public class Fisheye : ImageEffectBase
    {
        public float strengthX = 0.05f, strengthY = 0.05f;

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // The strengths are passed in unscaled here, whereas Standard Assets' Fisheye first
            // scales them by the source's aspect ratio and a base size.
            material.SetVector("intensity", new Vector4(strengthX, strengthY, strengthX, strengthY));
            Graphics.Blit(source, destination, material);
        }
    }
}
