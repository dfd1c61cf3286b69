/*
 * Holds Inspector references to a ChallengeItem and the ScrollRect Scrollll for a score challenge
 * list.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class ScoreChallengeRect : MonoBehaviour
    {
        [SerializeField] protected ChallengeItem Item;
        [SerializeField] protected ScrollRect Scrollll;
    }
}
