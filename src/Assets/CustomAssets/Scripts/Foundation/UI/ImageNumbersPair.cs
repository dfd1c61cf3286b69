/*
 * Shows a sprite and either "number0 separator number1" or just number1. When number0 is shown,
 * the text uses enoughColor once number0 reaches number1 and notEnoughColor otherwise, so 3 and 5
 * use notEnoughColor. When number0 is hidden, enoughColor is always used.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    public class ImageNumbersPair : MonoBehaviour
    {
        public Image Image;

        [SerializeField]
        protected Text Text;

        [SerializeField]
        protected bool ShowNumber0;

        public void Refresh(Sprite sprite, int number0, int number1, Color enoughColor, Color notEnoughColor,
            string seperator)
        {
            Image.sprite = sprite;
            Text.color = number0 >= number1 || !ShowNumber0 ? enoughColor : notEnoughColor;
            Text.text = ShowNumber0 ? number0 + seperator + number1 : number1.ToString();
        }
    }
}
