// Stand-in for Opsive Third Person Controller: SharedManager with SharedProperty<T>/SharedMethod<T>, LayerManager and Utility.
using System;
using System.Reflection;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class SharedProperty<T>
    {
        readonly Func<T> get;
        internal SharedProperty(Func<T> get) { this.get = get; }
        public T Get() => get();
    }

    public class SharedMethod<T>
    {
        readonly Func<T> method;
        internal SharedMethod(Func<T> method) { this.method = method; }
        public T Invoke() => method();
    }

    public static class SharedManager
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Fills each SharedProperty<T>/SharedMethod<T> field of target named m_Name from the first component of
        // character that has a property (for SharedProperty) or a parameterless method (for SharedMethod) named Name.
        public static void InitializeSharedFields(GameObject character, object target)
        {
            for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
                foreach (var f in type.GetFields(All | BindingFlags.DeclaredOnly))
                {
                    if (!f.FieldType.IsGenericType) continue;
                    var def = f.FieldType.GetGenericTypeDefinition();
                    if (def != typeof(SharedProperty<>) && def != typeof(SharedMethod<>)) continue;
                    var name = f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name;
                    var t = f.FieldType.GetGenericArguments()[0];
                    foreach (var c in character.GetComponents<Component>())
                    {
                        MethodInfo getter = def == typeof(SharedProperty<>) ? c.GetType().GetProperty(name, All)?.GetGetMethod(true) : c.GetType().GetMethod(name, All, null, Type.EmptyTypes, null);
                        if (getter == null || !t.IsAssignableFrom(getter.ReturnType)) continue;
                        var fn = Delegate.CreateDelegate(typeof(Func<>).MakeGenericType(t), c, getter);
                        f.SetValue(target, Activator.CreateInstance(f.FieldType, All, null, new object[] { fn }, null));
                        break;
                    }
                }
        }
    }

    public static class LayerManager
    {
        // Physics is not simulated by the engine stand-in: nothing to tell it.
        public static void IgnoreCollision(Collider a, Collider b) { }
    }

    public static class Utility
    {
        public static T GetComponentForType<T>(GameObject go) where T : Component => go.GetComponent<T>();
    }
}
