/*
 * Full-screen image effect that also runs in edit mode. Each rendered frame, it copies the ramp
 * texture, tint colour and three line values into the material, then blits the source through it
 * to the destination.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [ExecuteInEditMode]

    [AddComponentMenu("Image Effects/COD/NightView")]
    public class NightView : ImageEffectBase
    {
        public Texture textureRamp ;
        public Color NightViewColor ;
        public float LinePower ;
        public float LineSpeed ;
        public float Linetling ;
        // Called by camera to apply image effect
        void OnRenderImage (RenderTexture source, RenderTexture destination)
        {   
            material.SetTexture ("_RampTex", textureRamp);
            material.SetColor ("_IMcolor",NightViewColor);
            material.SetFloat ("Lst",LinePower);
            material.SetFloat ("Lsp",LineSpeed); 
            material.SetFloat ("ytl",Linetling);
            Graphics.Blit (source, destination, material);
        }
    }
}
