/*
 * Building view for player points. SetName shows the owner's nickname in name slot 1 when
 * WorldMapHelper.IsPlayer reports the point as the local player's, and in slot 0 for anyone else.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class UserBuildingView : BuildingView
    {
        public UserBuildingView()
        {
		
        }
	
        // Use this for initialization
        void Start () {
	
        }
	
        // Update is called once per frame
        void Update () {
	
        }

        public override void SetName()
        {
            // No name label is attached, so there is nothing to set.
            if (_buildingName != null)
            {
                var slot = 0;
                if (WorldMapHelper.IsPlayer(ModelView.PointData))
                {
                    slot = 1;
                }
                
                _buildingName.SetText(ModelView.PointData.PlayerInfo.NickName, slot);
            }
        }
    }
}
