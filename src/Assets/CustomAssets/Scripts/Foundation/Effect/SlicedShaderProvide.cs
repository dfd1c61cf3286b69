/*
 * Feeds a nine-slice sprite shader with the sprite's rectangle and borders inside its texture, as
 * 0–1 texture coordinates, plus the object's scale. The values are pushed once in OnEnable, which
 * also runs in the editor. The Material getter creates the sliced material on demand and assigns
 * it to the SpriteRenderer as its shared material.
 */
using UnityEngine;
using System;

namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    /// <summary>
    /// 九切片Shader数据提供器
    /// Spriterender.sprite的中心默认是（0.5,0.5）
    /// </summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(SpriteRenderer))]
    public class SlicedShaderProvide : MonoBehaviour
    {
        /// <summary>
        /// 九切片材质
        /// </summary>
        Material _material;

        /// <summary>
        /// 渲染器
        /// </summary>
        SpriteRenderer _spreiteRender;

        /// <summary>
        /// 九切片材质
        /// </summary>
        Material Material
        {
            get
            {
                // Without a SpriteRenderer the cached material is dropped, so a later access
                // starts fresh.
                if (Spriterender == null)
                {
                    _material = null;
                    return null;
                }

                if (_material == null )
                {
                    Spriterender.sharedMaterial = new Material(Shader.Find("3Hz/Sprites-Sliced"));
                    _material =Spriterender.sharedMaterial;
                } 

                return _material;
            }
        }

        /// <summary>
        /// 渲染器
        /// </summary>
        private SpriteRenderer Spriterender
        {
            get
            {
                if (_spreiteRender == null)
                {
                    _spreiteRender = this.GetComponent<SpriteRenderer>();
                }
                return _spreiteRender;
            }
        }

        /// <summary>
        /// 生成一个单独的材质（不共用）
        /// </summary>
        [ContextMenu("Create Single Material")] 
        protected  void CreateSingleMaterial()
        {
            // Clearing _material makes the Material getter build and assign another material on
            // its next access.
            Spriterender.sharedMaterial = new Material(Shader.Find("3Hz/Sprites-Sliced"));
            _material = null;
        }

        protected void OnEnable()
        {
            SetShaderData();
        }

        /// <summary>
        /// 准备Shader数据
        /// </summary>
        private void SetShaderData()
        {
            // Both a renderer and a sprite are required; otherwise an error is logged and no
            // values are set.
            if (Spriterender == null || Spriterender.sprite == null)
            {
                Debug.LogError("d_Spriterender == null || d_Spriterender.sprite == null");
                return;
            }

            // Every value divides pixel coordinates by texture size: for a 256-wide texture with
            // textureRect from 64 to 128 and left and right borders of 8, _ll = 0.25, _rl = 0.5,
            // _l = 72/256 = 0.28125 and _r = 120/256 = 0.46875.
            var ll = Spriterender.sprite.textureRect.xMin / Spriterender.sprite.texture.width;
            Material.SetFloat("_ll", ll);

            var rl = Spriterender.sprite.textureRect.xMax / Spriterender.sprite.texture.width;
            Material.SetFloat("_rl", rl);

            var tl = Spriterender.sprite.textureRect.yMax / Spriterender.sprite.texture.height;
            Material.SetFloat("_tl", tl);

            var bl = Spriterender.sprite.textureRect.yMin / Spriterender.sprite.texture.height;
            Material.SetFloat("_bl", bl);

            // Sprite.border is ordered left, bottom, right, top, so x and y move the low edges
            // inward and z and w move the high edges inward.
            var l = (Spriterender.sprite.textureRect.xMin + Spriterender.sprite.border.x) / Spriterender.sprite.texture.width;
            Material.SetFloat("_l", l);

            var r = (Spriterender.sprite.textureRect.xMax - Spriterender.sprite.border.z) / Spriterender.sprite.texture.width;
            Material.SetFloat("_r", r);

            var t = (Spriterender.sprite.textureRect.yMax - Spriterender.sprite.border.w) / Spriterender.sprite.texture.height;
            Material.SetFloat("_t", t);

            var b = (Spriterender.sprite.textureRect.yMin + Spriterender.sprite.border.y) / Spriterender.sprite.texture.height;
            Material.SetFloat("_b", b);

            // Scale is read only here, so scaling the object after it is enabled reaches the
            // shader only when the component is enabled again.
            Material.SetFloat("_sx", this.transform.localScale.x);
            Material.SetFloat("_sy", this.transform.localScale.y);
        }
    }
}
