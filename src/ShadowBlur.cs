/*
 * Renders soft shadow shapes into a texture. Refresh triangulates every polygon into one mesh and
 * draws it in ShadowColor into a temporary render texture. It then blurs that, through a
 * downsample pass and repeated vertical and horizontal passes, into BlurShadowRT and puts the
 * result on Display's material. Start creates the mesh and materials before the first Refresh, and
 * Refresh can run again from the context menu.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using UnityEngine;

public class ShadowBlur : MonoBehaviour
{
    [Serializable]
    public class Polygon
    {
        public List<Vector2> Vertices;
    }

    public Color ShadowColor = Color.black;

    [Range(0, 2)]
    public int downsample = 1;

    [Range(0, 10)]
    public float blurSize = 3.0f;

    [Range(1, 4)]
    public int blurIterations = 2;

    public int Width = 256;

    public int Height = 256;

    public List<Polygon> Shadows;

    public GameObject Display;

    private Mesh RawShadowMesh;

    private Material RawShadowMat;

    private RenderTexture BlurShadowRT;

    private Material BlurShadowMat;

    private void Start()
    {
        RawShadowMesh = new Mesh();
        RawShadowMesh.name = "Raw Shadow";
        RawShadowMat = new Material(Shader.Find("Unlit/Color"));
        RawShadowMat.hideFlags = HideFlags.HideAndDontSave;

        BlurShadowMat = new Material(Shader.Find("Hidden/FastBlur"));
        BlurShadowMat.hideFlags = HideFlags.HideAndDontSave;

        Refresh();
    }

    [ContextMenu("Refresh")]
    private void Refresh()
    {
        // Before Start has run, Start is called instead, and it ends by calling Refresh itself.
        if (RawShadowMesh == null)
        {
            Start();
            return;
        }

        GenerateMeshByPolygon();
        RefreshMaterial();
        RenderBlurShadow(DrawRawShadow());
        UpdateToDisplay();
    }

    private void GenerateMeshByPolygon()
    {
        var vertices = new List<Vector3>();
        var triangles = new List<int>();

        var baseV = 0;
        foreach (var polygon in Shadows)
        {
            foreach (var v in polygon.Vertices)
            {
                vertices.Add(new Vector3(v.x, v.y, 0));
            }
            // baseV offsets each polygon's triangle indices into the combined vertex list, so
            // after a 4-vertex polygon the next polygon's indices begin at 4.
            var triangulator = new Triangulator(polygon.Vertices, baseV);
            var polygonTriangles = triangulator.Triangulate();
            triangles.AddRange(polygonTriangles);
            baseV += polygon.Vertices.Count;
        }

        RawShadowMesh.vertices = vertices.ToArray();
        RawShadowMesh.triangles = triangles.ToArray();
        RawShadowMesh.RecalculateBounds();
        RawShadowMesh.RecalculateNormals();

    }

    private void RefreshMaterial()
    {
        RawShadowMat.SetColor("_Color", ShadowColor);

        if (BlurShadowRT!=null)
        {
            BlurShadowRT.Release();
        }

        // Releasing and recreating the texture on each refresh picks up changes to Width and
        // Height.
        BlurShadowRT = new RenderTexture(Width, Height, 0);
        BlurShadowRT.Create();
    }

    private RenderTexture DrawRawShadow()
    {
        RenderTexture rt = RenderTexture.GetTemporary(Width, Height);
        RenderTexture temp = RenderTexture.active;
        Graphics.SetRenderTarget(rt);
        // Clearing to transparent leaves everything outside the polygons empty before the blur.
        GL.Clear(true, true, Color.clear);

        GL.PushMatrix();
        RawShadowMat.SetPass(0);
        // LoadOrtho maps 0 to 1 on x and y across the texture, so vertices are expected in that
        // range.
        GL.LoadOrtho();
        Graphics.DrawMeshNow(RawShadowMesh, Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one));
        GL.PopMatrix();

        // The previous target is restored, and the returned temporary texture is released later by
        // RenderBlurShadow.
        Graphics.SetRenderTarget(temp);

        return rt;
    }

    private void RenderBlurShadow(RenderTexture source)
    {
        // With downsample 1, widthMod is 0.5, a 256 source gives 128 × 128 working textures, and
        // blurSize 3 gives an offset of 1.5.
        float widthMod = 1.0f / (1.0f * (1 << downsample));

        BlurShadowMat.SetVector("_Parameter", new Vector4(blurSize * widthMod, -blurSize * widthMod, 0.0f, 0.0f));
        source.filterMode = FilterMode.Bilinear;

        int rtW = source.width >> downsample;
        int rtH = source.height >> downsample;

        // downsample
        RenderTexture rt = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
        rt.filterMode = FilterMode.Bilinear;
        Graphics.Blit(source, rt, BlurShadowMat, 0);

        // pass stays 0, so each iteration uses shader pass 1 for vertical blur and pass 2 for
        // horizontal blur.
        var pass = 0;
        for (var i = 0; i < blurIterations; i++)
        {
            // Each iteration widens the offset by one more unit, so with the numbers above
            // iterations 0 and 1 use 1.5 and 2.5.
            float iterationOffs = (i * 1.0f);
            BlurShadowMat.SetVector("_Parameter", new Vector4(blurSize * widthMod + iterationOffs, -blurSize * widthMod - iterationOffs, 0.0f, 0.0f));

            // vertical blur
            RenderTexture rt2 = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
            rt2.filterMode = FilterMode.Bilinear;
            Graphics.Blit(rt, rt2, BlurShadowMat, 1 + pass);
            // Each intermediate texture is released as soon as the next pass has read it, so only
            // one is held between passes.
            RenderTexture.ReleaseTemporary(rt);
            rt = rt2;

            // horizontal blur
            rt2 = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
            rt2.filterMode = FilterMode.Bilinear;
            Graphics.Blit(rt, rt2, BlurShadowMat, 2 + pass);
            RenderTexture.ReleaseTemporary(rt);
            rt = rt2;
        }

        // The final copy scales the downsampled result up to BlurShadowRT's full size.
        Graphics.Blit(rt, BlurShadowRT);

        RenderTexture.ReleaseTemporary(rt);
        RenderTexture.ReleaseTemporary(source);
    }

    private void UpdateToDisplay()
    {

        // Renderer.material gives Display its own material instance, so setting the texture does
        // not affect other objects that share the original material.
        Display.GetComponent<MeshRenderer>().material.mainTexture = BlurShadowRT;
    }


    private void Update()
    {

    }
}
