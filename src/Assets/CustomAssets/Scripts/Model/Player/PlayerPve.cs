/*
 * Plain field container for one PVE scene record; it has no behaviour or validation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Player
{
    public class PlayerPve
    {
        public int SceneId;
        public bool Passed;
        public List<int> PassIds;
        public int MaxStar;
    }
}
