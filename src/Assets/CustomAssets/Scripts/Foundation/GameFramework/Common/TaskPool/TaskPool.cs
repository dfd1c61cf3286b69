/*
 * Hands queued tasks to a set of agents and steps the busy ones on each Update. An agent moves
 * from the free stack to the working list when it is given a task, and goes back after Reset once
 * its task reports Done. Tasks leave the waiting list oldest first. No task starts until at least
 * one agent has been added.
 */
using System.Collections.Generic;

namespace Assets.CustomAssets.Scripts.Foundation.GameFramework.Common.TaskPool
{
    /// <summary>
    /// 任务池: waiting tasks go to free agents in the order they were added; an agent whose task
    /// is done is reset and freed on the next Update.
    /// </summary>
    internal sealed class TaskPool<T> where T : ITask
    {
        private readonly Stack<ITaskAgent<T>> _freeAgents = new Stack<ITaskAgent<T>>();
        private readonly List<ITaskAgent<T>> _workingAgents = new List<ITaskAgent<T>>();
        private readonly LinkedList<T> _waitingTasks = new LinkedList<T>();

        public int FreeAgentCount
        {
            get { return _freeAgents.Count; }
        }

        /// <summary>
        /// Init runs once here, before the agent is ever started.
        /// </summary>
        public void AddAgent(ITaskAgent<T> agent)
        {
            agent.Init();
            _freeAgents.Push(agent);
        }

        public void AddTask(T task)
        {
            _waitingTasks.AddLast(task);
        }

        public void Update(float elapseSeconds, float realElapseSeconds)
        {
            // Walks backwards so that RemoveAt does not skip the next agent; an agent whose task
            // is done is freed in this same pass.
            for (int i = _workingAgents.Count - 1; i >= 0; i--)
            {
                var agent = _workingAgents[i];
                if (!agent.Task.Done)
                {
                    agent.Update(elapseSeconds, realElapseSeconds);
                    continue;
                }
                agent.Reset();
                _workingAgents.RemoveAt(i);
                _freeAgents.Push(agent);
            }

            // Agents freed above are reused at once; because free agents form a stack, the one
            // freed last takes the next task. Agents started here are first updated on the next
            // call.
            while (_freeAgents.Count > 0 && _waitingTasks.Count > 0)
            {
                var agent = _freeAgents.Pop();
                var task = _waitingTasks.First.Value;
                _waitingTasks.RemoveFirst();
                _workingAgents.Add(agent);
                agent.Start(task);
            }
        }

        public void Shutdown()
        {
            foreach (var agent in _freeAgents) agent.Shutdown();
            foreach (var agent in _workingAgents) agent.Shutdown();
            _freeAgents.Clear();
            _workingAgents.Clear();
            // Waiting tasks are dropped without ever being started.
            _waitingTasks.Clear();
        }
    }
}
