// Stand-in for Opsive Behavior Designer (runtime): the task base classes, their status and attributes.
using System;
using System.Collections;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    // A task runs inside a Behavior: OnAwake once, OnStart when it becomes current, OnUpdate each frame
    // until it returns Success or Failure, then OnEnd; OnBehaviorComplete when its tree ends or is destroyed.
    public abstract class Task
    {
        protected GameObject gameObject;
        protected Transform transform;
        public Behavior Owner { get; private set; }
        internal bool awoken, started;

        internal void Attach(Behavior owner) { Owner = owner; gameObject = owner.gameObject; transform = owner.transform; }
        internal virtual void Tick() { }

        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() => TaskStatus.Success;
        public virtual void OnEnd() { }
        public virtual void OnReset() { }
        public virtual void OnBehaviorComplete() { }

        protected T GetComponent<T>() => gameObject.GetComponent<T>();
        protected GameObject GetDefaultGameObject(GameObject go) => go == null ? gameObject : go;
        protected Coroutine StartCoroutine(IEnumerator routine) => Owner.StartCoroutine(routine);
    }

    public abstract class Action : Task { }
    public abstract class Conditional : Task { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TaskCategoryAttribute : Attribute { public TaskCategoryAttribute(string category) { } }
    [AttributeUsage(AttributeTargets.All)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredFieldAttribute : Attribute { }
}
