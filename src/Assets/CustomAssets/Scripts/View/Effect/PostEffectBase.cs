using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Effect
{
    /// <summary>
    /// Base of the camera post effects: makes the material of an effect's shader.
    /// </summary>
    public class PostEffectBase : MonoBehaviour
    {
        /// <summary>
        /// Returns material when it already uses shader, else a new material of shader; null
        /// without a shader, and the effect then copies the frame unchanged.
        /// </summary>
        protected Material CheckShaderAndCreateMaterial(Shader shader, Material material)
        {
            if (shader == null)
            {
                return null;
            }
            if (material != null && material.shader == shader)
            {
                return material;
            }
            material = new Material(shader);
            material.hideFlags = HideFlags.HideAndDontSave;
            return material;
        }
    }
}
