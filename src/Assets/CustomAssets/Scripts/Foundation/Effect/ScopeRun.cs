/*
 * Keeps the object on a target's position while it is shown. When the target is gone, an instance
 * marked _sender calls the destroy callback given to SetTarget, and any other instance hides
 * itself.
 */
using System;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    public class ScopeRun : EffectFather
    {
        public Transform _target;
        public ScopeType _buffType;
        public bool _sender;
        public Action actDestroy = null;

        public void SetTarget(Transform tt , Action actDes)
        {
            _target = tt;
            actDestroy = actDes;

        }

        private void Update()
        {
            if (_show)
            {
                if (_sender)
                {
                    if (_target == null)
                    {
                        // The callback runs on every frame in which the target is missing while
                        // _show stays true.
                        if (actDestroy != null)
                        {
                            actDestroy();
                        }
                    }
                    else
                    {
                        transform.position = _target.position;
                    }
                }
                else
                {
                    if (_target == null)
                    {
                        PlayHide();
                    }
                    else
                    {
                        transform.position = _target.position;
                    }         
                }
            }
        }
    }
}
