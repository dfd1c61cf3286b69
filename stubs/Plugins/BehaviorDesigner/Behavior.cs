// Stand-in for Opsive Behavior Designer (runtime): Behavior/BehaviorTree, a component that runs its tasks as one sequence.
using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    // No editor here: give a tree its tasks through AddTask and its variables through SetVariableValue.
    // The tasks run in order: each task's OnAwake once when the tree starts, OnStart when it becomes current,
    // OnUpdate each frame until Success or Failure, then OnEnd and the next task (in the same frame).
    // The tree ends on the last success, on a failure or when destroyed; then every awoken task's OnBehaviorComplete runs. When the tree starts and whenever a variable is added,
    // a task's SharedVariable field is bound: one holding a variable with a Name to the tree's (else the global)
    // variable of that Name; an unset one to the tree's variable of the field's own name, else a fresh variable.
    public abstract class Behavior : MonoBehaviour
    {
        internal readonly List<Task> Tasks = new();
        internal readonly VariableSet Variables = new();
        readonly HashSet<SharedVariable> fresh = new(ReferenceEqualityComparer.Instance);
        int current;
        bool running;
        public TaskStatus ExecutionStatus { get; private set; } = TaskStatus.Inactive;

        public void AddTask(Task task) { Tasks.Add(task); if (running) Prepare(task); }
        public SharedVariable GetVariable(string name) => Variables.GetVariable(name);
        public void SetVariableValue(string name, object value) => Variables.SetVariableValue(name, value);

        void Start()
        {
            running = true;
            ExecutionStatus = TaskStatus.Running;
            Variables.Changed += () => { foreach (var t in Tasks) Bind(t); };
            foreach (var t in Tasks.ToArray()) Prepare(t);
        }

        void Prepare(Task t)
        {
            t.Attach(this);
            Bind(t);
            if (!t.awoken) { t.awoken = true; t.OnAwake(); }
        }

        void Bind(Task t)
        {
            for (var type = t.GetType(); type != typeof(Task); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(SharedVariable).IsAssignableFrom(f.FieldType)) continue;
                    var own = (SharedVariable)f.GetValue(t);
                    var byField = own == null || fresh.Contains(own);
                    var v = byField ? Variables.GetVariable(f.Name) : own.Name == null ? null : Variables.GetVariable(own.Name) ?? GlobalVariables.Instance.GetVariable(own.Name);
                    if (v != null && f.FieldType.IsInstanceOfType(v)) f.SetValue(t, v);
                    else if (own == null && !f.FieldType.IsAbstract) { own = (SharedVariable)System.Activator.CreateInstance(f.FieldType); fresh.Add(own); f.SetValue(t, own); }
                }
        }

        public void Update()
        {
            while (running && current < Tasks.Count)
            {
                var t = Tasks[current];
                if (t.Owner != this) Prepare(t);
                if (!t.started) { t.started = true; t.OnStart(); }
                t.Tick();
                var status = t.OnUpdate();
                if (status == TaskStatus.Running) return;
                t.OnEnd();
                t.started = false;
                if (status == TaskStatus.Failure) { Finish(TaskStatus.Failure); return; }
                current++;
            }
            if (running) Finish(TaskStatus.Success);
        }

        void Finish(TaskStatus status)
        {
            running = false;
            ExecutionStatus = status;
            foreach (var t in Tasks) if (t.awoken) t.OnBehaviorComplete();
        }

        void OnDestroy() { if (running) Finish(TaskStatus.Inactive); }
    }

    public class BehaviorTree : Behavior { }
}
