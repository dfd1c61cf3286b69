// Stand-in for the Unity engine: CanvasScaler (settings held) and the sprite UV helpers.
namespace UnityEngine.UI
{
    /// <summary>
    /// Only the reference resolution is held; Unity's CanvasScaler also sets the canvas scale
    /// factor from its settings.
    /// </summary>
    public class CanvasScaler : EventSystems.UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
    }
}

namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            if (sprite?.texture == null || sprite.texture.width == 0) return new Vector4(0, 0, 1, 1);
            var r = sprite.textureRect; float w = sprite.texture.width, h = sprite.texture.height;
            return new Vector4(r.xMin / w, r.yMin / h, r.xMax / w, r.yMax / h);
        }
        public static Vector4 GetInnerUV(Sprite sprite)
        {
            if (sprite?.texture == null || sprite.texture.width == 0) return new Vector4(0, 0, 1, 1);
            var r = sprite.textureRect; var b = sprite.border; float w = sprite.texture.width, h = sprite.texture.height;
            return new Vector4((r.xMin + b.x) / w, (r.yMin + b.y) / h, (r.xMax - b.z) / w, (r.yMax - b.w) / h);
        }
    }
}
