/*
 * Plain data pairing an item id with a number, without any behaviour.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Player
{
    public class PlayerItem
    {
        public int ItemId;
        public int ItemNum;
    }
}
