/*
 * Scales the mark image's transform and leaves the component's own transform unchanged.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class AttackMark : MonoBehaviour
    {
        [SerializeField] protected UnityEngine.UI.Image MarkImg;

        public void SetScale(Vector3 scale)
        {
            MarkImg.transform.localScale = scale;
        }
    }
}
