/*
 * Tints the mark image with whatever colour SetType is given.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class FollowMark:MonoBehaviour
    {
        [SerializeField]
        protected Image MarkImg;

        public void SetType(Color targettype)
        {
            MarkImg.color = targettype;
        }
    }
}
