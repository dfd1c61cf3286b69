/*
 * Full-screen post effect that renders each camera frame through BlueMaskShader, passing
 * TargerColor as _TargetColor. The material is created lazily through PostEffectBase's shader
 * check and then cached. When no material is available, the frame is copied through unchanged.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    public class BlueMaskPostEffect : PostEffectBase
    {
        public Color TargerColor;

        [SerializeField]
        protected Shader BlueMaskShader;

        private Material _blueMaskMaterial;

        public Material material
        {
            get
            {
                _blueMaskMaterial = CheckShaderAndCreateMaterial(BlueMaskShader, _blueMaskMaterial);
                return _blueMaskMaterial;
            }
        }

        protected void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            if (material != null)
            {
                material.SetColor("_TargetColor", TargerColor);
                Graphics.Blit(src, dest, material);
            }
            else
            {
                Graphics.Blit(src, dest);
            }
        }
    }
}
