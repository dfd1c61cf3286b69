/*
 * Moves a buff effect onto its target's position every frame. It has two modes, each with its own
 * end callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    public class BuffRun : EffectFather
    {//buff进入战斗之前飞向目标的效果
        /// <summary>
        /// Followed target; a null value ends following in both modes.
        /// </summary>
        public Transform _target;
        public int _buffi;
        /// <summary>
        /// End callback for the non-disposable mode, set through setEnd. It is called with _target,
        /// which is null at that point.
        /// </summary>
        private Action<Transform> _actEnd;
        public float disTimeMax;
        private float disTime;
        private bool disposable;
        /// <summary>
        /// End callback for the one-shot mode; it takes no arguments.
        /// </summary>
        private Action actEnd;

        /// <summary>
        /// One-shot mode: follows target until disTimeMax seconds pass or target is lost, then calls
        /// _actEnd. The timer restarts from zero.
        /// </summary>
        public void SetDisposable(Action _actEnd, Transform target)
        {
            this.actEnd = _actEnd;
            disTime = 0;
            _target = target;
            disposable = true;
        }

        public static void BuffStart(Transform tt)
        {
        }

        public void setEnd(Action<Transform> actEnd)
        {
            _actEnd = actEnd;
        }

        private void Update()
        {
            if(disposable)
            {
                disTime += Time.deltaTime;

                // The time limit is checked before the target, so a missing target and a timeout
                // both lead to the same callback.
                if(disTime >= disTimeMax)
                {
                    if(actEnd != null)
                        actEnd();
                }
                else if(_target == null)
                {
                    if(actEnd != null)
                        actEnd();

                }
                else
                {
                    transform.position = _target.position;
                }

            }
            else if(_target == null)
            {
                // Nothing here disables the component, so the same check runs again on every later
                // frame.
                if(_actEnd != null)
                    _actEnd(_target);

            }
            else
            {
                transform.position = _target.position;
            }
        }
    }
}
