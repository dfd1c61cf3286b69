/*
 * Editor helper that splits Texture into four PNG files, one per channel. Apply is run from the
 * component's context menu and calls GeneratePng for r, g, b and a. Each pass copies the source
 * pixel by pixel into a new texture that keeps only one channel. Colour passes are opaque with the
 * other two channels zeroed, while the alpha pass is black carrying the source alpha. The source
 * texture must be CPU-readable for GetPixel to work.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets
{
    public class SplitRgba : MonoBehaviour
    {
        [SerializeField]
        protected Texture2D Texture;
        [SerializeField]
        protected string Path;

        [ContextMenu("Apply")]
        public void Apply()
        {
            GeneratePng('r');
            GeneratePng('g');
            GeneratePng('b');
            GeneratePng('a');
        }

        void GeneratePng(char rgba)
        {
            int width = Texture.width;
            int height = Texture.height;
            Texture2D tex = new Texture2D(width, height);

            for (int iPix = 0; iPix != width; iPix++)
            {
                for (int jPix = 0; jPix != height; jPix++)
                {
                    Color oldColor = Texture.GetPixel(iPix, jPix);
                    Color newColor;
                    switch (rgba)
                    {
                        case 'r':
                            newColor = new Color(oldColor.r, 0, 0, 1);
                            break;
                        case 'g':
                            newColor = new Color(0, oldColor.g, 0, 1);
                            break;
                        case 'b':
                            newColor = new Color(0, 0, oldColor.b, 1);
                            break;
                        case 'a':
                            newColor = new Color(0, 0, 0, oldColor.a);
                            break;
                        default:
                            // Reached only for letters other than r, g, b and a, which Apply never
                            // passes.
                            throw new System.ArgumentOutOfRangeException();
                    }
                    tex.SetPixel(iPix, jPix, newColor);
                }
            }

            tex.Apply();

            // Path is joined by plain concatenation, so it must end with a separator; for example,
            // Path "Out/" and texture "Hero" give "Out/Hero_r.png".
            string fileName = Path + Texture.name + "_" + rgba + ".png";

            Debug.Log(fileName);

            Utility.WriteAllBytes(fileName, tex.EncodeToPNG());
        }
    }
}
