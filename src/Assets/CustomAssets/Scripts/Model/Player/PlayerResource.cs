/*
 * Plain field container for four integer resource amounts, with no behaviour or limits.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Player
{
    public class PlayerResource
    {
        public int Gold;
        public int Oil;
        public int GameCurrency;
        public int RechargeCurrency;
    }
}
