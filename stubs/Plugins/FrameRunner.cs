// Shared by the plug-in stand-ins (DOTween, Opsive Scheduler): a hidden MonoBehaviour that gives them the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Plugins
{
    internal sealed class FrameRunner : MonoBehaviour
    {
        static FrameRunner instance;
        static readonly List<Action> hooks = new();

        // Makes sure onFrame runs on each engine frame (Update), (re)creating the hidden runner when it is missing.
        internal static void Add(Action onFrame)
        {
            if (instance == null)
            {
                var go = new GameObject("[PluginFrameRunner]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<FrameRunner>();
            }
            if (!hooks.Contains(onFrame)) hooks.Add(onFrame);
        }

        void Update() { foreach (var h in hooks.ToArray()) h(); }
    }
}
