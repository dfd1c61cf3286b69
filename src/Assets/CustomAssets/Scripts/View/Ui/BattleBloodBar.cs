/*
 * Draws a health bar by resizing the bar image. SetMaxBolld stores the maximum, and each SetValue
 * stores the current amount and redraws, so the maximum should be set first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class BattleBloodBar : MonoBehaviour
    {
        #region Export Properties

        [SerializeField]
        protected Image Bar;

        #endregion Export Properties

        #region Private & Protected Fields

        private int _maxBlood;
        private int _currentBlood;

        #endregion Private & Protected Fields

        #region Unity 调用函数

        private void Start()
        {
        }

        #endregion Unity 调用函数

        #region Public Functions

        public void SetMaxBolld(int value)
        {
            _maxBlood = value;
        }

        public void SetValue(int value)
        {
            _currentBlood = value;
            UpdateImage();
        }

        private void UpdateImage()
        {
            // Float division gives the filled share, so integer truncation does not empty the bar.
            float proportion = ((float)_currentBlood/_maxBlood);
            // Any amount at or above the maximum gives a full bar. This also covers a zero maximum
            // when the current amount is not negative.
            if (_currentBlood>=_maxBlood)
            {
                proportion = 1;
            }
            // A full bar is 102 wide and 8 high. For example, 30 of 120 gives 0.25 and a width of
            // 25.5.
            Bar.GetComponent<RectTransform>().sizeDelta=new Vector2(102*proportion,8);
        }
        #endregion Public Functions

    }
}
