/*
 * A UI Image that tiles its sprite and mirrors every other tile, so each tile edge lines up with
 * the matching edge of its neighbour. Without a sprite it falls back to the normal Image mesh. For
 * any type other than Tiled it logs and returns without building a mesh. Tiles cover only the area
 * inside the sprite borders, and nothing is drawn when fillCenter is off.
 */
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    [AddComponentMenu("UI/ImageMirrorRepeat", 11)]
    public class ImageMirrorRepeat : Image
    {
        public ImageMirrorRepeat()
        { }

        /// <summary>
        /// Update the UI renderer mesh.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (overrideSprite == null)
            {
                base.OnPopulateMesh(toFill);
                return;
            }

            if (type != Type.Tiled)
            {
                Debug.Log("ImageMirrorRepeat : Image Type Error , type : " + type);
                return;
            }

            GenerateTiledSprite(toFill);
        }
        /// <summary>
        /// Generate vertices for a tiled Image.
        /// </summary>
        private void GenerateTiledSprite(VertexHelper toFill)
        {
            Vector4 outer, inner, border;
            Vector2 spriteSize;

            if (overrideSprite != null)
            {
                outer = DataUtility.GetOuterUV(overrideSprite);
                inner = DataUtility.GetInnerUV(overrideSprite);
                border = overrideSprite.border;
                spriteSize = overrideSprite.rect.size;
            }
            else
            {
                outer = Vector4.zero;
                inner = Vector4.zero;
                border = Vector4.zero;
                spriteSize = Vector2.one * 100;
            }

            Rect rect = GetPixelAdjustedRect();

            // Min Pixel Size of Image.
            float tileWidth = (spriteSize.x - border.x - border.z) / pixelsPerUnit;
            float tileHeight = (spriteSize.y - border.y - border.w) / pixelsPerUnit;
            border = GetAdjustedBorders(border / pixelsPerUnit, rect);

            var uvMin = new Vector2(inner.x, inner.y);
            var uvMax = new Vector2(inner.z, inner.w);

            var color32 = color;
            var v = UIVertex.simpleVert;
            v.color = color32;

            var xMin = border.x;
            var xMax = rect.width - border.z;
            var yMin = border.y;
            var yMax = rect.height - border.w;

            toFill.Clear();

            var uvMiddle = uvMax;

            // A tile size of zero or less would never advance the loops, so one tile then spans
            // the whole inner width or height.
            if (tileWidth <= 0)
                tileWidth = xMax - xMin;

            if (tileHeight <= 0)
                tileHeight = yMax - yMin;

            if (fillCenter)
            {
                var xIndex = 0;
                for (float y = yMin; y < yMax; y += tileHeight)
                {
                    var yMax1 = y + tileHeight;

                    var vertMax = uvMax;
                    var vertMin = uvMin;

                    // The last row is cut at yMax and its V range shortened in proportion; for
                    // example, 30 units left of a 48-unit tile keeps 0.625 of the range.
                    if (yMax1 > yMax)
                    {
                        vertMax.y = uvMin.y + (uvMax.y - uvMin.y) * (yMax - y) / (yMax1 - y);
                        yMax1 = yMax;
                    }

                    // Every second row swaps and reflects V, so it starts at uvMax.y and runs down
                    // by the same fraction, never past uvMin.y.
                    if (xIndex++ % 2 == 1)
                    {
                        vertMin.y = uvMax.y;
                        vertMax.y = Mathf.Max(uvMax.y + uvMin.y - vertMax.y, uvMin.y);
                    }

                    var yIndex = 0;
                    for (float x = xMin; x < xMax; x += tileWidth)
                    {
                        // U is reset for each column because vertMin and vertMax also carry the
                        // row's V values through this loop.
                        vertMin.x = uvMin.x;
                        vertMax.x = uvMax.x;
                        var x1 = x + tileWidth;

                        if (x1 > xMax)
                        {
                            vertMax.x = uvMin.x + (uvMax.x - uvMin.x) * (xMax - x) / (x1 - x);
                            x1 = xMax;
                        }

                        if (yIndex++ % 2 == 1)
                        {
                            vertMin.x = uvMax.x;
                            vertMax.x = Mathf.Max(uvMax.x + uvMin.x - vertMax.x, uvMin.x);
                        }

                        // The loops count from zero at the rect's lower-left corner, so
                        // rect.position is added to place the quad.
                        AddQuad(toFill,
                            new Vector2(x, y) + rect.position,
                            new Vector2(x1, yMax1) + rect.position,
                            color32,
                            vertMin,
                            vertMax);
                    }
                    
                }
            }
        }

        private static void AddQuad(VertexHelper vertexHelper, Vector3[] quadPositions, Color32 color, Vector3[] quadUVs)
        {
            int startIndex = vertexHelper.currentVertCount;

            for (int i = 0; i < 4; ++i)
                vertexHelper.AddVert(quadPositions[i], color, quadUVs[i]);

            vertexHelper.AddTriangle(startIndex, startIndex + 1, startIndex + 2);
            vertexHelper.AddTriangle(startIndex + 2, startIndex + 3, startIndex);
        }

        /// <summary>
        /// Vertices run lower-left, upper-left, upper-right, lower-right, and triangles 0-1-2 and
        /// 2-3-0 cover them. UV corners follow the same order, so passing a swapped UV min and max
        /// yields the mirrored tile.
        /// </summary>
        private static void AddQuad(VertexHelper vertexHelper, Vector2 posMin, Vector2 posMax, Color32 color, Vector2 uvMin, Vector2 uvMax)
        {
            int startIndex = vertexHelper.currentVertCount;

            vertexHelper.AddVert(new Vector3(posMin.x, posMin.y, 0), color, new Vector2(uvMin.x, uvMin.y));
            vertexHelper.AddVert(new Vector3(posMin.x, posMax.y, 0), color, new Vector2(uvMin.x, uvMax.y));
            vertexHelper.AddVert(new Vector3(posMax.x, posMax.y, 0), color, new Vector2(uvMax.x, uvMax.y));
            vertexHelper.AddVert(new Vector3(posMax.x, posMin.y, 0), color, new Vector2(uvMax.x, uvMin.y));

            vertexHelper.AddTriangle(startIndex, startIndex + 1, startIndex + 2);
            vertexHelper.AddTriangle(startIndex + 2, startIndex + 3, startIndex);
        }

        /// <summary>
        /// When an axis's two borders together exceed the rect, both shrink by the same ratio; for
        /// example, 30 and 10 in a rect 20 wide become 15 and 5. Zero borders are skipped so there
        /// is no division by zero.
        /// </summary>
        private Vector4 GetAdjustedBorders(Vector4 border, Rect rect)
        {
            for (int axis = 0; axis <= 1; axis++)
            {
                float combinedBorders = border[axis] + border[axis + 2];
                if (rect.size[axis] < combinedBorders && combinedBorders != 0)
                {
                    float borderScaleRatio = rect.size[axis] / combinedBorders;
                    border[axis] *= borderScaleRatio;
                    border[axis + 2] *= borderScaleRatio;
                }
            }
            return border;
        }
    }

}
