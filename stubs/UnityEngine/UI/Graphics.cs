// Stand-in for the Unity engine: UnityEngine.UI graphics (Graphic, Image, RawImage, Text, VertexHelper); they hold their settings, nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual Material material { get; set; }
        public virtual Texture mainTexture => null;
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>();
        public virtual void SetNativeSize() { }
        /// <summary>
        /// Returns the rect as is; Unity snaps it to pixels on a pixel-perfect canvas.
        /// </summary>
        public Rect GetPixelAdjustedRect() => rectTransform.rect;
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            var r = GetPixelAdjustedRect(); Color32 c = color; vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0, 0)); vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0, 1));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1, 1)); vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1, 0));
            vh.AddTriangle(0, 1, 2); vh.AddTriangle(2, 3, 0);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Tiled = 2 }
        Sprite m_OverrideSprite;
        float m_FillAmount = 1;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get => m_OverrideSprite ?? sprite; set => m_OverrideSprite = value; }
        public Type type { get; set; }
        public bool fillCenter { get; set; } = true;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public float pixelsPerUnit => overrideSprite == null ? 1 : overrideSprite.pixelsPerUnit / 100f;
        public override Texture mainTexture => overrideSprite?.texture;
        public override void SetNativeSize()
        {
            if (overrideSprite == null || rectTransform == null) return;
            // Only sizeDelta is set; Unity's SetNativeSize also sets anchorMax to anchorMin first.
            rectTransform.sizeDelta = new Vector2(overrideSprite.rect.width / pixelsPerUnit, overrideSprite.rect.height / pixelsPerUnit);
        }
        /// <summary>
        /// Draws the plain quad whatever the sprite, type or fillAmount; Unity's Image builds its
        /// mesh from these.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper toFill) => base.OnPopulateMesh(toFill);
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
        public override Texture mainTexture => texture;
        /// <summary>
        /// As in Image, the anchors are left unchanged here, unlike Unity.
        /// </summary>
        public override void SetNativeSize() { if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width * uvRect.width, texture.height * uvRect.height); }
    }
    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public int fontSize { get; set; } = 14;
    }

    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> verts = new();
        readonly List<int> indices = new();
        public int currentVertCount => verts.Count;
        public void Clear() { verts.Clear(); indices.Clear(); }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) => verts.Add(new UIVertex { position = position, color = color, uv0 = uv0, normal = new Vector3(0, 0, -1) });
        public void AddTriangle(int idx0, int idx1, int idx2) { indices.Add(idx0); indices.Add(idx1); indices.Add(idx2); }
        public void Dispose() => Clear();
    }
}
