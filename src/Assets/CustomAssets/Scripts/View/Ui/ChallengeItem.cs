/*
 * Holds Inspector-assigned references to a challenge name label and a toggle, and adds no
 * behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class ChallengeItem:MonoBehaviour
    {
        [SerializeField]
        protected Text ChallengeName;
        [SerializeField]
        protected Toggle ItemToggle;

        private void Start()
        {
            
        }
    }
}
