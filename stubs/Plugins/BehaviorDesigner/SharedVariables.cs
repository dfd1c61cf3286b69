// Stand-in for Opsive Behavior Designer (runtime): shared variables, a value held by name and shared between tasks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable
    {
        // A task field whose variable has a Name is bound to the tree's (or the global) variable of that name.
        public string Name { get; set; }
        public abstract object GetValue();
        public abstract void SetValue(object value);

        internal static SharedVariable Create(object value) => value switch
        {
            bool b => new SharedBool { Value = b },
            int i => new SharedInt { Value = i },
            float f => new SharedFloat { Value = f },
            string s => new SharedString { Value = s },
            Vector2 v => new SharedVector2 { Value = v },
            Vector3 v => new SharedVector3 { Value = v },
            GameObject g => new SharedGameObject { Value = g },
            Transform t => new SharedTransform { Value = t },
            List<GameObject> l => new SharedGameObjectList { Value = l },
            _ => new SharedObject { Value = value },
        };
    }

    public abstract class SharedVariable<T> : SharedVariable
    {
        protected T mValue;
        public T Value { get => mValue; set => mValue = value; }
        public override object GetValue() => mValue;
        public override void SetValue(object value)
        {
            // Unlike Behavior Designer, which casts the value to T, this stub first unwraps a
            // SharedVariable passed as the value and converts other types with Convert.ChangeType.
            // For example, SetValue(3) on a SharedFloat stores 3f.
            if (value is SharedVariable sv) value = sv.GetValue();
            mValue = value == null ? default : value is T t ? t : (T)Convert.ChangeType(value, typeof(T));
        }
    }

    public class SharedBool : SharedVariable<bool> { public static implicit operator SharedBool(bool v) => new SharedBool { mValue = v }; }
    public class SharedInt : SharedVariable<int> { public static implicit operator SharedInt(int v) => new SharedInt { mValue = v }; }
    public class SharedFloat : SharedVariable<float> { public static implicit operator SharedFloat(float v) => new SharedFloat { mValue = v }; }
    public class SharedString : SharedVariable<string> { public static implicit operator SharedString(string v) => new SharedString { mValue = v }; }
    /// <summary>
    /// In Behavior Designer each of these classes converts implicitly from its value type, and
    /// SharedObject wraps UnityEngine.Object. In this stub SharedVector2, SharedGameObject,
    /// SharedTransform and SharedObject have no such conversion, so their fields cannot be
    /// initialised from a plain value.
    /// </summary>
    public class SharedVector2 : SharedVariable<Vector2> { }
    public class SharedVector3 : SharedVariable<Vector3> { public static implicit operator SharedVector3(Vector3 v) => new SharedVector3 { mValue = v }; }
    public class SharedGameObject : SharedVariable<GameObject> { }
    public class SharedTransform : SharedVariable<Transform> { }
    public class SharedGameObjectList : SharedVariable<List<GameObject>> { public static implicit operator SharedGameObjectList(List<GameObject> v) => new SharedGameObjectList { mValue = v }; }
    public class SharedObject : SharedVariable<object> { }

    // A set of named variables: what a Behavior and GlobalVariables hold.
    internal class VariableSet
    {
        readonly Dictionary<string, SharedVariable> vars = new();
        internal event System.Action Changed;

        public SharedVariable GetVariable(string name) => name != null && vars.TryGetValue(name, out var v) ? v : null;
        public void SetVariable(string name, SharedVariable item) { item.Name = name; vars[name] = item; Changed?.Invoke(); }
        // Sets the value of an existing variable; a new name (or a SharedVariable given as the value) adds the variable.
        public void SetVariableValue(string name, object value)
        {
            var v = GetVariable(name);
            if (v != null) v.SetValue(value);
            else SetVariable(name, value as SharedVariable ?? SharedVariable.Create(value));
        }
    }

    public class GlobalVariables
    {
        public static GlobalVariables Instance { get; } = new GlobalVariables();
        internal readonly VariableSet Variables = new();
        public SharedVariable GetVariable(string name) => Variables.GetVariable(name);
        public void SetVariableValue(string name, object value) => Variables.SetVariableValue(name, value);
    }
}
