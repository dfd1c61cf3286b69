/*
 * Base for model views. Subclasses refresh cached data in UpdateInternalDatas, and
 * SafePostDataChangeEvent runs that refresh and then raises DatasChangeEvent through
 * Utility.SafePostEvent. Both enabling and a language change trigger the post; enabling defers it
 * to LateUpdate.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.ModelView
{
    public abstract class ModelViewBase : MonoBehaviour
    {
        public Action DatasChangeEvent;

        protected virtual void SafePostDataChangeEvent()
        {
            // The refresh comes first, so listeners read the updated data.
            UpdateInternalDatas();
            Utility.SafePostEvent(DatasChangeEvent);
        }

        protected virtual void OnEnable()
        {
            // The id is built from the concrete type name; each model view keeps its own deferred action.
            string cacheActionId = GetType().Name + "::OnEnable";
            Utility.ActionOnLateUpdate(null, (o) => { SafePostDataChangeEvent(); }, cacheActionId);
        }

        protected virtual void OnLanguageChangeAction()
        {
            SafePostDataChangeEvent();
        }

        protected virtual void UpdateInternalDatas()
        {
        }
    }
}
