/*
 * Groups the score challenge view's two panels, RecoreRect and ChallengeRect, as Inspector
 * references.
 */
using UnityEngine;
namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class ScoreChallengeView:MonoBehaviour
    {
        [SerializeField] protected ScoreChallengeRecordRect RecoreRect;
        [SerializeField] protected ScoreChallengeRect ChallengeRect;
    }
}
