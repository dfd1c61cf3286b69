// Stand-in for the Unity engine: render holders (materials, textures, sprites, meshes, renderers, cameras); nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear }
    public enum TextureWrapMode { Repeat }
    public enum TextureFormat { RGBA32 = 4 }
    public enum RenderTextureFormat { Default = 7 }
    public enum DepthTextureMode { DepthNormals = 2 }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new();
        /// <summary>
        /// Any name yields a cached shader here; Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => found.TryGetValue(name, out var s) ? s : found[name] = new Shader { name = name };
    }

    public class Material : Object
    {
        Dictionary<string, object> props = new();
        public Material(Shader shader) => this.shader = shader;
        public Material(Material source) { shader = source.shader; props = new(source.props); name = source.name; renderQueue = source.renderQueue; }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        T Get<T>(string key, T dflt) => props.TryGetValue(key, out var v) && v is T t ? t : dflt;
        public void SetFloat(string name, float value) => props[name] = value;
        public void SetColor(string name, Color value) => props[name] = value;
        public Color GetColor(string name) => Get(name, Color.white);
        public void SetVector(string name, Vector4 value) => props[name] = value;
        public void SetTexture(string name, Texture value) => props[name] = value;
        public Texture GetTexture(string name) => Get<Texture>(name, null);
        public void SetTextureScale(string name, Vector2 value) => props[name + "_ST_S"] = value;
        public Vector2 GetTextureScale(string name) => Get(name + "_ST_S", Vector2.one);
        public void SetTextureOffset(string name, Vector2 value) => props[name + "_ST_O"] = value;
        public Vector2 GetTextureOffset(string name) => Get(name + "_ST_O", Vector2.zero);
        public bool SetPass(int pass) => true;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            base.width = width; base.height = height;
            pixels = new Color[Math.Max(0, width * height)];
        }
        /// <summary>
        /// Coordinates are always clamped, whatever wrapMode says; Unity repeats them under Repeat.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels.Length == 0 ? Color.clear : pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public void Apply() { }
        /// <summary>
        /// Fills the area with black; Unity copies it from the active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
        }
        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++) { Color32 c = pixels[y * width + x]; raw.Write(new[] { c.r, c.g, c.b, c.a }); }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            Put(ihdr, 0, width); Put(ihdr, 4, height); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }
        static void Put(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }
        static uint Crc(IEnumerable<byte> bytes)
        {
            uint c = 0xFFFFFFFF;
            foreach (var b in bytes) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
            return ~c;
        }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8]; Put(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head); s.Write(data);
            var crc = new byte[4]; Put(crc, 0, (int)Crc(head.Skip(4).Concat(data)));
            s.Write(crc);
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.format = format; }
        public RenderTextureFormat format { get; set; }
        bool created;
        /// <summary>
        /// Only sets a flag; Unity allocates the texture on the GPU.
        /// </summary>
        public bool Create() => created = true;
        public void Release() => created = false;
        /// <summary>
        /// Always a new texture, and ReleaseTemporary does nothing; Unity pools temporaries for
        /// reuse.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default) => new RenderTexture(width, height, depthBuffer, format);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public float pixelsPerUnit { get; private set; } = 100;
        public Vector4 border { get; private set; }
        /// <summary>
        /// pivot, extrude and meshType are ignored; Unity places the sprite about the given pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default)
            => new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, border = border, name = texture?.name };
        internal static Sprite Blank(string name) { var t = new Texture2D(2, 2) { name = name }; var s = Create(t, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f)); s.name = name; return s; }
    }
    public enum SpriteMeshType { Tight = 1 }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = Array.Empty<Vector3>();
        public int[] triangles { get; set; } = Array.Empty<int>();
        // Bounds and normals serve only drawing, which doesn't happen here.
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component { public Mesh mesh { get => sharedMesh; set => sharedMesh = value; } public Mesh sharedMesh { get; set; } }

    public class Renderer : Component
    {
        Material[] shared = new Material[1];
        [NonSerialized] bool instanced;
        public Material sharedMaterial { get => shared.FirstOrDefault(); set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; } }
        public Material material { get => materials[0]; set { sharedMaterial = value; instanced = true; } }
        public Material[] materials
        {
            get
            {
                if (!instanced) { shared = shared.Select(m => m == null ? new Material((Shader)null) : new Material(m) { name = m.name + " (Instance)" }).ToArray(); if (shared.Length == 0) shared = new[] { new Material((Shader)null) }; instanced = true; }
                return shared;
            }
            set { shared = (Material[])value.Clone(); instanced = true; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }
    public class LineRenderer : Renderer
    {
        Vector3[] points = Array.Empty<Vector3>();
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public void SetPositions(Vector3[] positions) { positionCount = positions.Length; positions.CopyTo(points, 0); }
    }
    public class TrailRenderer : Renderer { public float time { get; set; } = 5; public void Clear() { } }

    public class Camera : Behaviour
    {
        public static Camera main => allCameras.FirstOrDefault(c => c.CompareTag("MainCamera"));
        public static Camera[] allCameras => Object.FindObjectsOfType<Camera>();
        public float fieldOfView { get; set; } = 60;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public int pixelWidth => targetTexture?.width ?? Screen.width;
        public int pixelHeight => targetTexture?.height ?? Screen.height;
        /// <summary>
        /// Setting aspect has no effect; in Unity it overrides the ratio taken from the pixel size.
        /// </summary>
        public float aspect { get => (float)pixelWidth / pixelHeight; set { } }

        Vector2 HalfExtent(float z) => orthographic ? new Vector2(orthographicSize * aspect, orthographicSize)
            : new Vector2(z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2) * aspect, z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2));
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            var h = HalfExtent(v.z);
            return new Vector3(h.x == 0 ? 0.5f : (v.x / h.x + 1) / 2, h.y == 0 ? 0.5f : (v.y / h.y + 1) / 2, v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            var h = HalfExtent(p.z);
            return transform.position + transform.rotation * new Vector3((p.x * 2 - 1) * h.x, (p.y * 2 - 1) * h.y, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z);
        public Ray ViewportPointToRay(Vector3 p)
        {
            var near = ViewportToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            var far = ViewportToWorldPoint(new Vector3(p.x, p.y, farClipPlane));
            return new Ray(near, (far - near).normalized);
        }
        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
    }

    public static class Graphics
    {
        /// <summary>
        /// Copies nothing; Unity draws the source into dest, through the material if one is given.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
        public static void SetRenderTarget(RenderTexture rt) => RenderTexture.active = rt;
        public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
    }

    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth = 1) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
    }
}
