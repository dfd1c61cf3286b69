// Stand-in for the Unity engine: Canvas, CanvasGroup, CanvasRenderer, RectTransformUtility, UIVertex (holders; overlay canvases map screen points 1:1).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// No settings are held here, unlike Unity's Canvas with its render mode, sorting and scale.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        Color color = Color.white;
        public void SetAlpha(float a) => color.a = a;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
        public static UIVertex simpleVert = new UIVertex { color = new Color32(255, 255, 255, 255), normal = new Vector3(0, 0, -1), tangent = new Vector4(1, 0, 0, -1) };
    }

    public static class RectTransformUtility
    {
        static Vector3 World(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (cam == null) return new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            var ray = cam.ScreenPointToRay(screenPoint);
            var normal = rect.rotation * new Vector3(0, 0, -1);
            float denom = Vector3.Dot(ray.direction, normal);
            float t = denom == 0 ? 0 : Vector3.Dot(rect.position - ray.origin, normal) / denom;
            return ray.origin + ray.direction * t;
        }
        /// <summary>
        /// Both methods always return true; Unity returns false when the ray misses the rectangle's
        /// plane, and here a parallel ray yields its origin.
        /// </summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        { worldPoint = World(rect, screenPoint, cam); return true; }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        { var p = rect.InverseTransformPoint(World(rect, screenPoint, cam)); localPoint = new Vector2(p.x, p.y); return true; }
    }
}
