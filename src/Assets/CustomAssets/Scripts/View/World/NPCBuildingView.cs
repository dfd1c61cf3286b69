/*
 * Building view for NPC points; it adds only empty Start and Update.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class NPCBuildingView : BuildingView
    {
        void Start () {
	
        }
	
        void Update () {
	
        }
    }
}
