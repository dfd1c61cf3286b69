/*
 * Holds Inspector references for one score experience row: an icon, name, gained experience,
 * previous and next level texts, an experience slider and a current experience text.
 */
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class ScoreExpItem : MonoBehaviour
    {
        [SerializeField] protected Image Icon;
        [SerializeField] protected Text NameTxt;
        [SerializeField] protected Text GetExpTxt;
        [SerializeField] protected Text PreLevelTxt;
        [SerializeField] protected Text NextLevelTxt;
        [SerializeField] protected Slider ExpSlider;
        [SerializeField] protected Text CurrentExpTxt;

        void Start()
        {

        }
    }
}
