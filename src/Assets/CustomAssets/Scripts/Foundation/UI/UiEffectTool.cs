using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    /// <summary>
    /// Effects on UI graphics.
    /// </summary>
    public static class UiEffectTool
    {
        private const string GrayShaderName = "UI/Gray";
        private static Material _grayMaterial;

        /// <summary>Draws the image in gray (a shared gray material), or back with its own material.</summary>
        public static void SetImageGray(Image image, bool gray)
        {
            if (image == null) return;
            if (gray && _grayMaterial == null)
                _grayMaterial = new Material(Shader.Find(GrayShaderName));
            image.material = gray ? _grayMaterial : null;
        }
    }
}
