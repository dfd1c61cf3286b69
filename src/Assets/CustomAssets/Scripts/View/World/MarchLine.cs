/*
 * Draws a march as a two-point LineRenderer from From to To, 0.1 above the ground, with a texture
 * chosen by march type and sponsor. After Show sets Activated, Update scrolls the texture offset
 * each frame. A random horizontal start gives each line a different phase.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;
using MarchType = Com.Albetro.Cod.Protocol.MarchType;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class MarchLine : MonoBehaviour
    {
        public float ScrollSpeedX;
        public float ScrollSpeedY;

        [HideInInspector]
        public bool Activated;
        
        private LineRenderer _renderer;
        private MeshFilter _meshFilter;
        private Vector2 _dir;
        private Vector2 _offset;
        
        private const string TexPathPrefix = "Prefabs/World/Textures/";

        void Awake()
        {
            Activated = false;
            
            _renderer = GetComponent<LineRenderer>();
            _meshFilter = GetComponent<MeshFilter>();
            _dir = _renderer.material.mainTextureScale;
        }

        public void Show(MarchInfo marchInfo)
        {
            _renderer.SetPositions(new[]{marchInfo.From+Vector3.up*0.1f, marchInfo.To+Vector3.up*0.1f });
            // An attack sent by another player gets the enemy texture, and a non-attack march sent
            // by the local player gets the own texture. All other cases keep whatever texture the
            // material already has.
            if (marchInfo.MType == MarchType.Attack )
            {
                if (marchInfo.SponsorUid != PlayerData.Instance.Id)
                {
                    var tex = Resources.Load<Texture2D>(TexPathPrefix + "asset_line_enemy");
                    _renderer.material.SetTexture("_MainTex", tex);
                }
            }else if (marchInfo.SponsorUid == PlayerData.Instance.Id)
            {
                var tex = Resources.Load<Texture2D>(TexPathPrefix + "asset_line_own");
                _renderer.material.SetTexture("_MainTex", tex);
            }
            // Random start so that several lines do not scroll in step.
            _offset.x = UnityEngine.Random.Range(-5f,5f);
            Activated = true;
        }

        void Start()
        {
            
        }

        void Update()
        {
            if (Activated)
            {
                // The offset comes from Time.time rather than per-frame steps, so the speed does
                // not depend on frame rate. With ScrollSpeedX 0.5 at t = 10, x is 5 plus the
                // random start.
                _renderer.material.mainTextureOffset = new Vector2(ScrollSpeedX * Time.time, ScrollSpeedY * Time.time)+_offset;
            }
        }
    }
}
