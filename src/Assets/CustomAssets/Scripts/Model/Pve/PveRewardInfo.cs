/*
 * Plain container for a PVE reward: two amounts and an item-id-to-count map.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Pve
{
   public  class PveRewardInfo
    {
        public int Steel;
        public int Can;

        public Dictionary<int,int> ItemList;
    }
}
