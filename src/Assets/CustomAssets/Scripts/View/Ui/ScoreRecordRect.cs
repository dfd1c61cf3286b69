/*
 * Holds Inspector references to a RecordItem and the ScrollRect Scrollll for the score record
 * list.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class ScoreRecordRect: MonoBehaviour
    {
        [SerializeField] protected RecordItem Item;
        [SerializeField] protected ScrollRect Scrollll;
    }
}
