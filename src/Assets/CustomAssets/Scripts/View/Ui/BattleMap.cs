/*
 * Holds editor-assigned references for a battle map: a raw image, a material and a target-mark
 * transform, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class BattleMap : MonoBehaviour
    {
        #region Export Properties

        [SerializeField]
        protected RawImage MapImg;

        [SerializeField]
        protected Material MapOrigon;

        [SerializeField]
        protected Transform TargetMark;

        #endregion Export Properties
    }
}
