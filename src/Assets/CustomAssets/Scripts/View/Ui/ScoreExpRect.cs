/*
 * Holds Inspector references to a ScoreExpItem and the ScrollRect Scrollll for the score
 * experience list.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class ScoreExpRect : MonoBehaviour
    {
        [SerializeField] protected ScoreExpItem Item;
        [SerializeField] protected ScrollRect Scrollll;

        void Start()
        {

        }
    }
}
