/*
 * On click, reads X and Y tile coordinates from two input fields and raises the static
 * OnNavigationTo action with them, doing nothing if either field is empty.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class GoToButtonView : MonoBehaviour
    {
        [SerializeField]
        protected InputField InputX;
        [SerializeField]
        protected InputField InputY;

        public static Action<TileCoordinate> OnNavigationTo;

        public void OnClick()
        {
            if (InputX.text.Length == 0 || InputY.text.Length == 0)
            {
                return;
            }
            // int.Parse throws if the text is not a whole number.
            int x = int.Parse(InputX.text);
            int y = int.Parse(InputY.text);

            Utility.SafePostEvent(OnNavigationTo, new TileCoordinate(x, y));
        }
    }
}
