/*
 * Model view holding an Animator; enabling it runs only the base class's deferred data-change
 * post.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.ModelView
{
    public class DoorBreakingModelView : ModelViewBase
    {
        [SerializeField]
        protected Animator Animator;

        protected override void OnEnable()
        {
            base.OnEnable();

        }
        /// <summary>
        /// Declared anew rather than overriding, since the base class has no OnDisable.
        /// </summary>
        protected void OnDisable()
        {
           
        }
        public void OnCollisionEnter(Collision collision)
        {
           
        }
    }
}
