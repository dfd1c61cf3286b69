using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    /// <summary>
    /// The stack of open views sharing one screen. A push raises PushEvent for the view it covers;
    /// a pop raises PopEvent for the view removed and shows the view below it again.
    /// </summary>
    public class UiStackController : MonoBehaviour
    {
        private readonly List<MonoBehaviour> _views = new List<MonoBehaviour>();

        public event Action<MonoBehaviour> PushEvent;
        public event Action<MonoBehaviour> PopEvent;

        public void Push(MonoBehaviour view)
        {
            _views.Remove(view);
            if (_views.Count > 0)
                Utility.SafePostEvent(PushEvent, _views[_views.Count - 1]);
            _views.Add(view);
        }

        public void Pop(MonoBehaviour view)
        {
            int index = _views.LastIndexOf(view);
            if (index < 0) return;
            bool wasTop = index == _views.Count - 1;
            _views.RemoveAt(index);
            Utility.SafePostEvent(PopEvent, view);
            if (wasTop && _views.Count > 0)
                _views[_views.Count - 1].gameObject.SetActive(true);
        }

        /// <summary>Raises PopEvent for every view, top first, and empties the stack.</summary>
        public void PopAll()
        {
            var views = _views.ToArray();
            _views.Clear();
            for (int i = views.Length - 1; i >= 0; i--)
                Utility.SafePostEvent(PopEvent, views[i]);
        }
    }
}
