/*
 * Shows one reward: a signed amount and a resource icon loaded from the given path.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.Mail{
    public class RewardItemCell : MonoBehaviour{
      [SerializeField] protected Text NumText;
      [SerializeField] protected Image ResIcon;

        public void SetData(string iconPath, int num){
            // Positive amounts get a plus sign, so 5 shows "+5"; zero and negatives are shown as
            // is, so 0 shows "0" and -3 shows "-3".
            if (num > 0){
                NumText.text = "+" + num;
            } else{
                NumText.text = num.ToString();
            }
            ResIcon.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(iconPath);
        }
    }
}
