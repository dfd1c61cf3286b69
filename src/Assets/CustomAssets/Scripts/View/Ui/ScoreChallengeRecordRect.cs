/*
 * Holds Inspector-assigned references for one score challenge record panel: a time text, four
 * parameter texts and a new-record mark image.
 */
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class ScoreChallengeRecordRect : MonoBehaviour
    {
        [SerializeField] protected Text TimeTxt;
        [SerializeField] protected Text Param1Txt;
        [SerializeField] protected Text Param2Txt;
        [SerializeField] protected Text Param3Txt;
        [SerializeField] protected Text Param4Txt;
        [SerializeField] protected Image NewRecordMark;
    }
}
