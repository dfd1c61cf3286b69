using UnityEngine;
using System.Threading;
using System;
using System.Collections.Generic;


namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    /// <summary>
    /// 线程帧生命组件：每一帧调度上的异步消耗，可以通过该类抹平（要考虑跨线程问题）
    /// </summary>
    public class ThreadFrame : Singleton<ThreadFrame>
    {
        private static readonly List<Action> ActionList = new List<Action>();
        /// <summary>
        /// 目标帧
        /// </summary>
        private static int _targetFrame = 60;
        public static int TargetFrame
        {
            get { return _targetFrame; }
            // Clamped to at least 1 so the per-frame interval never divides by zero.
            set { _targetFrame = Math.Max(1, value); }
        }

        /// <summary>
        /// 真实时间，线程内使用
        /// </summary>
        public static float RealTimeSinceStartUp { get; private set; }

        private static Thread _thread = null;

        /// <summary>
        /// 注册线程帧方法
        /// </summary>
        public static void RegisterThreadFrameAction(Action action)
        {
            lock (ActionList)
            {
                ActionList.Add(action);
            }
        }

        /// <summary>
        /// 取消注册线程帧方法
        /// </summary>
        public static void UnRegisterThreadFrameAction(Action action)
        {
            lock (ActionList)
            {
                ActionList.Remove(action);
            }
        }

        protected void OnEnable()
        {
            // Enabling while a worker still runs ends it (its loop runs only while it is _thread) and
            // drops all registrations before starting a new one.
            if (_thread != null)
            {
                lock (ActionList)
                {
                    ActionList.Clear();
                }
            }

            _thread = new Thread(ThreadUpdate);
            _thread.IsBackground = true;
            _thread.Start();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // The worker's loop runs only while it is _thread, so this ends it.
            _thread = null;
        }

        private static void ThreadUpdate()
        {
            RealTimeSinceStartUp = 0.0f;
            while (_thread == Thread.CurrentThread)
            {
                //执行线程帧包含的方法
                Action[] actions;
                lock (ActionList)
                {
                    // Actions run on a copied snapshot, so one may register or unregister during
                    // the loop; the change applies next frame.
                    actions = ActionList.ToArray();
                }
                foreach (var action in actions)
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }

                //计算线程
                float frame = 1.0f / TargetFrame;
                // Example: TargetFrame 60 gives frame 0.01667 s and a 16 ms sleep; time spent
                // running actions is not counted.
                int interval = (int)(1000 * frame);
                Thread.Sleep(interval);
                RealTimeSinceStartUp += frame;
            }
        }
    }
}
