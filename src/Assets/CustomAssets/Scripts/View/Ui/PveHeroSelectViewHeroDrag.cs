using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.Ui
{
    /// <summary>
    /// can drag the object, and scroll view can works.
    /// </summary>
    public class PveHeroSelectViewHeroDrag : MonoBehaviour
    {
        /// <summary>
        /// drag unique tag
        /// </summary>
        public string DragTag;

        /// <summary>
        /// the target obj
        /// </summary>
        public Transform HeroModel;

        /// <summary>
        /// rotate rate
        /// </summary>
        public float RotateRate;

        protected void OnEnable()
        {
            // The drag tag must be unique because unregistering is by tag alone.
            ScrollViewDrag.RegisterDrag(DragTag, OnBeginDrag, OnEndDrag, OnDrag);
        }

        protected void OnDisable()
        {
            ScrollViewDrag.UnregisterDrag(DragTag);
        }

        private void OnBeginDrag()
        {

        }

        private void OnEndDrag()
        {

        }

        private void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // Horizontal drag spins the model about Y; dragging right turns it negatively, scaled
            // by RotateRate.
            float angleY = -eventData.delta.x * RotateRate;
            HeroModel.localEulerAngles += new Vector3(0, angleY, 0);
        }
    }
}
