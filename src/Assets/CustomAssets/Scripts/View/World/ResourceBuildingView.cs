/*
 * Shows a resource field's state. Init turns the WorldPoint into ResFieldStatusFlag bits for what
 * occupies the field, who owns it and whether it is protected. ShowStatus hides every child and
 * then turns back on the effects, the status icon and the coloured CellHint that those bits call
 * for. While enabled, the view listens for camera position changes and turns a visible status icon
 * toward the camera.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.World;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using WorldPoint = Assets.CustomAssets.Scripts.Model.World.WorldPoint;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class ResourceBuildingView : BuildingView
    {
        public GameObject CellHint;
        public GameObject InContactVfx;
        public GameObject ProtectedVfx;
        public GameObject GatherVfx;
        public GameObject GarrisonVfx;
        public SpriteRenderer StatusIcon;

	    [Header("config")] 
        public Color HintEnemy;
        public Color HintSelf;
        public Color HintNeutral;
        public Sprite CollectIcon;
        public Sprite GarrisonIcon;

        private ResFieldStatusFlag _status;
	
        void Start () {
	
        }

        void OnEnable()
        {
            // Subscribed while enabled and removed in OnDisable, so a disabled or destroyed view
            // gets no camera callbacks.
            ChangePosPost.ChangePosAction += OnCameraPosChanged;
        }

        void OnDisable()
        {
            ChangePosPost.ChangePosAction -= OnCameraPosChanged;
        }

        void OnCameraPosChanged()
        {
            // Turning is skipped while the icon is hidden.
            if (StatusIcon.gameObject.activeSelf && StatusIcon.gameObject.activeInHierarchy)
            {
                HorizontalFace();
            }
        }

        public override void Init(WorldPoint wp)
        {
            base.Init(wp);
            // Clears the flags from an earlier Init, because the same view can be reused for
            // another point.
            _status = 0;//Reset;
            // Battle, collect and station flags are set only for a hosted field, and at most one
            // of them, because the checks are else-if.
            if (wp.HostUUID != 0)
            {
                if (wp.ResData.Status == ResourceFieldStatus.Battle)
                {
                    _status |= ResFieldStatusFlag.Occupying;
                }
                else if (wp.ResData.Status == ResourceFieldStatus.Collect)
                {
                    _status |= ResFieldStatusFlag.Gather;
                }
                else if (wp.ResData.Status == ResourceFieldStatus.Station)
                {
                    _status |= ResFieldStatusFlag.Garrison;
                }
            }

            // Exactly one of Own, None or Enemy is added: the local player, no host, or any other
            // host.
            if (WorldMapHelper.IsPlayer(wp))
            {
                _status |= ResFieldStatusFlag.Own;
            }
            else if (wp.HostUUID == 0)
            {
                _status |= ResFieldStatusFlag.None;
            }
            else
            {
                _status |= ResFieldStatusFlag.Enemy;
            }

            if (wp.ResData.ProtectTime > 0)
            {
                _status |= ResFieldStatusFlag.Protect;
            }
            ShowStatus();
        }


        private bool Check(ResFieldStatusFlag flag)
        {
            // True when any bit of flag is set in _status.
            return (_status & flag) >0;
        }

        private void ShowStatus()
        {
            // Every direct child is switched off first, so nothing from a previous status stays
            // visible.
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
            if (Check(ResFieldStatusFlag.Gather))
            {
                GatherVfx.SetActive(true);
                StatusIcon.gameObject.SetActive(true);
                StatusIcon.sprite = CollectIcon;
                HorizontalFace();
            }
            if (Check(ResFieldStatusFlag.Protect))
            {
                ProtectedVfx.SetActive(true);
            }
            if (Check(ResFieldStatusFlag.Occupying))
            {
                InContactVfx.SetActive(true);
            }
            if (Check(ResFieldStatusFlag.Garrison))
            {
                GarrisonVfx.SetActive(true);
                StatusIcon.gameObject.SetActive(true);
                StatusIcon.sprite = GarrisonIcon;
                HorizontalFace();
            }
            // The hint is shown for own and enemy fields and hidden for every other case.
            CellHint.SetActive(true);
            if (Check(ResFieldStatusFlag.Own))
            {
                SetHintColor(HintSelf);
            }
            else if (Check(ResFieldStatusFlag.Enemy))
            {
                SetHintColor(HintEnemy);
            }
            else
            {
                CellHint.SetActive(false);
            }
        }

        private void SetHintColor(Color c)
        {
            // material gives this renderer its own instance, so the tint does not spread to other
            // hints.
            CellHint.GetComponent<SpriteRenderer>().material.SetColor("_TintColor",c);
        }
    
        private void HorizontalFace()
        {
            // The icon looks at the camera's position with its height replaced by 1.0, using world
            // up.
            var cameraPos = WorldMapView.WorldCamera.transform.position;
            cameraPos.y = 1.0f;
            StatusIcon.transform.rotation = Quaternion.LookRotation(cameraPos - StatusIcon.transform.position,Vector3.up);
        }
    }
}
